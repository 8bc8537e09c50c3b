/*
 * Binds a Unity Toggle two ways to a boolean property, optionally inverted, tying the
 * subscriptions to the component's lifetime.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using System;
using UnityEngine.UI;

namespace MatchThree
{
    public static class uFrameComponentExtension
    {
        public static IDisposable uBindToggleToProperty(this uFrameComponent uComponent, Toggle toggle, P<bool> property, bool reverse = false)
        {
            // With reverse true, a property value of true shows the toggle off, and the same
            // inversion is applied in both directions below.
            toggle.isOn = !reverse ? property.Value : !property.Value;

            var updateSubscription = toggle.AsValueChangedObservable().Subscribe((value) =>
            {
                // User changes flow back into the property through OnNext.
                property.OnNext(!reverse ? value : !value);
            }).DisposeWith(uComponent);

            var propertyChangedSubscription = property.Subscribe(value =>
            {
                toggle.isOn = !reverse ? value : !value;
            });

            // The returned handle lets a caller end both subscriptions before the component is
            // disposed.
            return Disposable.Create(() =>
            {
                updateSubscription.Dispose();
                propertyChangedSubscription.Dispose();
            }).DisposeWith(uComponent);
        }
        
       
    }
}
