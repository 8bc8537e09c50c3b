/*
 * Service base that, during Setup, subscribes PlayExternalCategoryCommnadHandler to
 * PlayExternalCategoryCommnad events; the handler here does nothing and is virtual for subclasses
 * to override.
 */
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;
using System;

namespace MatchThree
{
    public class LevelManagerServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<PlayExternalCategoryCommnad>().Subscribe(PlayExternalCategoryCommnadHandler);
        }

        public virtual void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data)
        {
        }
    }
}
