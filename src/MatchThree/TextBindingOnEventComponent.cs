/*
 * Shows one property of an event in the Text component the class requires. Check confirms that the
 * event type has a property with that name of a numeric or string type before base Active
 * subscribes. Handler reads that property from each event by reflection, adds NumberAdd to
 * numbers, applies ToStringFormat and writes the result through DisplayFormat.
 */
using System;
using System.Reflection;
using BelsaZa.Unity;
using BelsaZa.Unity.Extentions;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace MatchThree
{
    [RequireComponent(typeof(Text))]
    public class TextBindingOnEventComponent : OnEventComponentBase
    {
        public string DisplayFormat = "{0}";

        public string PropertyName;

        public string ToStringFormat;
        public int NumberAdd;
        private Text _text;

        public override void Active()
        {
            base.Active();
            // The text component is fetched after base.Active has made the subscription.
            _text = GetComponent<Text>();
        }

        public override void Handler<T>(T data)
        {
            base.Handler<T>(data);
            // Reads through TypeOfEvent rather than T, resolving PropertyName again on every
            // event.
            var prop = TypeOfEvent.GetProperty(PropertyName);
            var value = prop.GetValue(data, null);

            // Each test stands alone, and a boxed value has only one runtime type. A null value
            // matches none of them and leaves the text unchanged.
            if (value is int) _text.text = string.Format(DisplayFormat, ((int)value + NumberAdd).ToString(ToStringFormat));
            if (value is float)
                _text.text = string.Format(DisplayFormat, ((float)value + NumberAdd).ToString(ToStringFormat));
            if (value is double)
                _text.text = string.Format(DisplayFormat, ((double)value + NumberAdd).ToString(ToStringFormat));
            if (value is float)
                _text.text = string.Format(DisplayFormat, ((float)value + NumberAdd).ToString(ToStringFormat));
            if (value is decimal)
                _text.text = string.Format(DisplayFormat, ((decimal)value + NumberAdd).ToString(ToStringFormat));
            // The other integer types are shown through long.
            if (value is long || value is uint || value is ulong || value is short || value is ushort || value is byte || value is sbyte)
                _text.text = string.Format(DisplayFormat, (Convert.ToInt64(value) + NumberAdd).ToString(ToStringFormat));
            // Strings skip NumberAdd and ToStringFormat.
            if (value is string) _text.text = string.Format(DisplayFormat, (string)value);
        }

        public override bool Check()
        {
            // Runs inside base.Active before TypeOfEvent is assigned, so the type is resolved here
            // independently.
            var t = Type.GetType(GetType().Namespace + "." + EventName);
            var prop = t.GetProperty(PropertyName);

            if (prop == null)
            {
                Debug.LogError(PropertyName + " property not found in " + EventName);
                return false;
            }

            // Both numeric types and string pass; any other property type blocks the subscription.
            if (!prop.PropertyType.IsNumericType() && prop.PropertyType != typeof(string))
            {
                Debug.LogError(PropertyName + " is not string or numeric type");
                return false;
            }

            return true;
        }
    }
}
