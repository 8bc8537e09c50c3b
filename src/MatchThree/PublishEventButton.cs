/*
 * Lets a UI button publish an event object set up in the inspector. EventClassName names the event
 * type, and four descriptor lists give its property values by key. Awake validates the setup with
 * Check and only then wires PublishEvent to a sibling Button's onClick. PublishEvent checks again,
 * creates the instance with Activator, and assigns each descriptor's value converted to the
 * property's type. It then hands the object to Publish.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using System.Reflection;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine.Events;
using uFrame.Kernel;

namespace MatchThree
{
    public class PublishEventButton : uFrameComponent
    {
        /// <summary>
        /// A bare class name: the namespace of this component's runtime type is prefixed, so "X"
        /// resolves to "MatchThree.X". Without an assembly-qualified name, Type.GetType searches
        /// only the calling assembly and the core library.
        /// </summary>
        public string EventClassName;
        public List<BooleanPropertyDescriptor> BooleanProperties;
        public List<IntegerPropertyDescriptor> IntegerProperties;
        public List<FloatPropertyDescriptor> FloatProperties;
        public List<StringPropertyDescriptor> StringProperties;

        public void Awake()
        {
            // After a failed check no listener is added, so clicks do nothing.
            if (!Check())
            {
                Debug.LogError("There is something wrong");
                return;
            }
            var btn = GetComponent<Button>();
            // Without a Button, the component can still publish through direct calls to
            // PublishEvent.
            if (btn != null)
                btn.onClick.AddListener(PublishEvent);
        }

        public void PublishEvent()
        {
            if (!Check())
            {
                Debug.LogError("There is something wrong");
                return;
            }
            // Check has just confirmed that this lookup succeeds.
            var type = Type.GetType(GetType().Namespace + "." + EventClassName);
            // Needs a public parameterless constructor; otherwise Activator throws.
            var instance = Activator.CreateInstance(type);

            foreach (var booleanPropertyDescriptor in BooleanProperties)
            {
                var property = type.GetProperty(booleanPropertyDescriptor.Key);
                // Convert.ChangeType lets a descriptor fill a property of another convertible
                // type, e.g. an integer descriptor of 3 into a float property gives 3f. A target
                // type it cannot convert to throws.
                property.SetValue(instance, Convert.ChangeType(booleanPropertyDescriptor.Value, property.PropertyType), null);
            }
            foreach (var integerPropertyDescriptor in IntegerProperties)
            {
                var property = type.GetProperty(integerPropertyDescriptor.Key);
                property.SetValue(instance, Convert.ChangeType(integerPropertyDescriptor.Value, property.PropertyType), null);
            }
            foreach (var floatPropertyDescriptor in FloatProperties)
            {
                var property = type.GetProperty(floatPropertyDescriptor.Key);
                property.SetValue(instance, Convert.ChangeType(floatPropertyDescriptor.Value, property.PropertyType), null);
            }
            foreach (var stringPropertyDescriptor in StringProperties)
            {
                var property = type.GetProperty(stringPropertyDescriptor.Key);
                property.SetValue(instance, Convert.ChangeType(stringPropertyDescriptor.Value, property.PropertyType), null);
            }
            // Publish is inherited from uFrameComponent.
            Publish(instance);
        }
        /// <summary>
        /// Returns false and logs at the first problem found: an unknown type, or any descriptor
        /// whose Key names no public property. Property types are not compared, so conversion
        /// errors show only in PublishEvent.
        /// </summary>
        public bool Check()
        {

            var type = Type.GetType(GetType().Namespace + "." + EventClassName);
            if (type == null)
            {
                Debug.LogError(EventClassName + " Not found");
                return false;
            }


            foreach (var booleanPropertyDescriptor in BooleanProperties)
            {
                var property = type.GetProperty(booleanPropertyDescriptor.Key);
                if (property == null)
                {
                    Debug.LogError(booleanPropertyDescriptor.Key + " property Not found");
                    return false;
                }
            }
            foreach (var integerPropertyDescriptor in IntegerProperties)
            {
                var property = type.GetProperty(integerPropertyDescriptor.Key);
                if (property == null)
                {
                    Debug.LogError(integerPropertyDescriptor.Key + " property Not found");
                    return false;
                }
            }
            foreach (var floatPropertyDescriptor in FloatProperties)
            {
                var property = type.GetProperty(floatPropertyDescriptor.Key);
                if (property == null)
                {
                    Debug.LogError(floatPropertyDescriptor.Key + " property Not found");
                    return false;
                }
            }
            foreach (var stringPropertyDescriptor in StringProperties)
            {
                var property = type.GetProperty(stringPropertyDescriptor.Key);
                if (property == null)
                {
                    Debug.LogError(stringPropertyDescriptor.Key + " property Not found");
                    return false;
                }
            }
            return true;

        }
    }
}
