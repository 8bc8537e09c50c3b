/*
 * Writes a view-model property into a legacy UI Text, a TextMeshProUGUI, or both on the same
 * GameObject. Bind calls Check, which caches the two text components and validates the view-model
 * lookup: the view property is named after the view class minus four characters, and the P<>
 * member is PropertyName + "Property". DoBind then normalises DisplayFormat and subscribes a
 * formatter for int, float or string values. When both text components are present, each one gets
 * its own subscription.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
using TMPro;

namespace MatchThree
{
    public class GenericTextBindingComponent : ViewComponent
    {
        /// <summary>
        /// Must contain "{0}". DoBind overwrites an empty value, or one without the placeholder,
        /// with "{0}".
        /// </summary>
        public string DisplayFormat = "{0}";

        public string PropertyName;

        /// <summary>
        /// Passed to ToString of the number after NumberAdd is added, so it never applies to
        /// strings.
        /// </summary>
        public string ToStringFormat;
        /// <summary>
        /// Offsets numbers before formatting, e.g. value 4, NumberAdd 1 and DisplayFormat "Level
        /// {0}" give "Level 5".
        /// </summary>
        public int NumberAdd;
        private Text _text;
        private TextMeshProUGUI _textMesh;

        private string _propertyName
        {
            get { return PropertyName + "Property"; }
        }


        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            if (Check()) DoBind(view);
        }

        public bool Check()
        {
            var className = View.GetType().Name;
            var componentName = className.Substring(0, className.Length - 4);
            var vm = View.GetType().GetProperty(componentName).GetValue(View, null) as ViewModel;
            // The text components are cached here rather than in DoBind, so DoBind relies on Check
            // having run first.
            _text = GetComponent<Text>();
            _textMesh = GetComponent<TextMeshProUGUI>();

            // Checked before the view model, so a missing text component is reported even when the
            // lookup would also fail.
            if (_text == null && _textMesh == null)
            {
                Debug.LogError("Neither Text nor TextMesh found on this component");
                return false;
            }

            if (vm == null)
            {
                Debug.LogError("Error : " + componentName + "ViewModel Not Found");
                return false;
            }

            var propertyInfo = vm.GetType().GetProperty(_propertyName);
            if (propertyInfo == null)
            {
                Debug.LogError("Error : " + componentName + " doesn't contain  " + _propertyName);
                return false;
            }
            if (!propertyInfo.PropertyType.IsGenericType || propertyInfo.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.LogError("Error : " + _propertyName + " is not a Property");
                return false;
            }

            var propertyValue = propertyInfo.GetValue(vm, null);
            if (propertyValue == null)
            {
                Debug.LogError("Error : " + _propertyName + " is Null");
                return false;
            }
            return true;
        }

        public void DoBind(ViewBase view)
        {
            // This changes the serialized field itself, so the corrected format persists for later
            // calls.
            if (DisplayFormat == string.Empty)
            {
                DisplayFormat = "{0}";
            }
            else if (!DisplayFormat.Contains("{0}"))
            {
                Debug.Log("DisplayFormat is not valid");
                DisplayFormat = "{0}";
            }

            var className = View.GetType().Name;
            var componentName = className.Substring(0, className.Length - 4);
            var vm = View.GetType().GetProperty(componentName).GetValue(View, null) as ViewModel;

            var propertyInfo = vm.GetType().GetProperty(_propertyName);
            var propertyValue = propertyInfo.GetValue(vm, null);

            if (_text != null)
            {
                // For a float the sum stays a float, e.g. 2.5f with NumberAdd 1 and ToStringFormat
                // "0.0" gives "3.5".
                if (propertyValue is P<int>)
                    view.BindProperty((P<int>)propertyValue,
                        value => _text.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)));

                else if (propertyValue is P<float>)
                    view.BindProperty((P<float>)propertyValue,
                        value => _text.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)));

                else if (propertyValue is P<string>)
                {
                    view.BindProperty((P<string>)propertyValue, value => _text.text = string.Format(DisplayFormat, value));
                    // Besides the binding, the current string is written at once.
                    _text.text = string.Format(DisplayFormat, ((P<string>)propertyValue).Value);
                }
                else
                    Debug.LogError(propertyValue.GetType() + " is not supported currently");
            }

            // This is not an else branch, so both components are updated when both exist. Any
            // unsupported type is then logged once for each component.
            if (_textMesh != null)
            {
                if (propertyValue is P<int>)
                    view.BindProperty((P<int>)propertyValue,
                        value => _textMesh.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)));

                else if (propertyValue is P<float>)
                    view.BindProperty((P<float>)propertyValue,
                        value => _textMesh.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)));

                else if (propertyValue is P<string>)
                {
                    view.BindProperty((P<string>)propertyValue, value => _textMesh.text = string.Format(DisplayFormat, value));
                    _textMesh.text = string.Format(DisplayFormat, ((P<string>)propertyValue).Value);
                }
                else
                    Debug.LogError(propertyValue.GetType() + " is not supported currently");
            }
        }
    }
}
