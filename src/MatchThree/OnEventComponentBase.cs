/*
 * Subscribes a handler, through reflection, to the event type named by EventName. Active looks up
 * EventName inside the subclass's namespace, calls a parameterless generic OnEvent for that type,
 * and subscribes Handler<T> to the returned observable. _active keeps this to a single attempt,
 * whether Active is called early or from Start. Subclasses override Check to block the
 * subscription and Handler to react to events.
 */
using System;
using System.Collections;
using BelsaZa.Unity;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MatchThree
{
    public class OnEventComponentBase : uFrameComponent 
    {
        public string EventName;
        protected Type TypeOfEvent;
        private bool _active;

        protected override IEnumerator Start()
        {
            if (!_active) Active();
            return base.Start();
        }

        public virtual void Active()
        {
            if (!_active)
            {
                if (Check())
                {
                    // TypeOfEvent is only set when Check passes; subclasses that read it in
                    // Handler depend on that.
                    TypeOfEvent = Type.GetType(GetType().Namespace + "." + EventName);
                    var observable = GetType().GetMethod("OnEvent", Type.EmptyTypes).MakeGenericMethod(TypeOfEvent).Invoke(this, null);

                    var subscribeMethod =
                        typeof(ObservableExtensions).GetMethods()[1].MakeGenericMethod(new Type[] {TypeOfEvent});
                    Type delegateType = typeof(Action<>).MakeGenericType(TypeOfEvent);
                    var handlerMethod = GetType().GetMethod("Handler").MakeGenericMethod(TypeOfEvent);

                    subscribeMethod.Invoke(null,
                        new[]
                        {observable, Delegate.CreateDelegate(delegateType, this, handlerMethod)});
                }

                // Set even when Check fails, so a rejected component is not tried again.
                _active = true;
            }
        }

        /// <summary>
        /// Does nothing by default; overrides receive each event of TypeOfEvent.
        /// </summary>
        public virtual void Handler<T>(T data)
        {
        }

        public virtual bool Check()
        {
            return true;
        }
    }
}
