/*
 * Shows the popup chosen in popUpEnum when the pointer clicks this object.
 */
using System;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine.EventSystems;
using UnityEngine;
namespace MatchThree 
{
    public class ShowPopupButton : uFrameComponent, IPointerClickHandler
    {
        public PopupEnum popUpEnum;

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Subscribe with no handlers starts the returned sequence and discards its results and
            // errors.
            PopupManager.Instance.ShowPopup(popUpEnum, 0f).Subscribe();
        }

    }
}
