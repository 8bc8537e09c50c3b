/*
 * Shows or hides this component's GameObject according to a view-model property found by
 * reflection. On Bind, Check finds the view model through a property on the view named after the
 * view's class name minus its last four characters. It then looks up PropertyName + "Property" on
 * that view model and requires a non-null P<> value. Only if every check passes does DoBind repeat
 * the lookup and bind a callback that calls SetActive with the result of comparing the value
 * against Conditon and ConditionValue.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using uFrame.MVVM.Bindings;

namespace MatchThree
{
    public class ActiveBindingComponent : ViewComponent
    {
#pragma warning disable 0108
        public string PropertyName;
#pragma warning restore 0108

        /// <summary>
        /// Picks the test: True and False only apply to P&lt;bool&gt;, and the comparison members
        /// only apply to P&lt;int&gt;; any other pairing just logs an error in DoBind.
        /// </summary>
        public MyEnumCondition Conditon;
        /// <summary>
        /// Held as double, so each int value is widened before it is compared.
        /// </summary>
        public double ConditionValue;

        private string _propertyName
        {
            // The reflected name always gets the suffix, e.g. PropertyName "Score" looks up
            // "ScoreProperty".
            get { return PropertyName + "Property"; }
        }


        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            // DoBind repeats the lookups without null checks, so it is only reached after Check
            // has confirmed each step.
            if (Check()) DoBind(view);
        }

        public bool Check()
        {
            var className = View.GetType().Name;
            // The view's class name must have at least four characters, e.g. "BoardView" gives
            // "Board". The view must also have a public property with that name, because GetValue
            // is called on the result directly.
            var componentName = className.Substring(0, className.Length - 4);
            var vm = View.GetType().GetProperty(componentName).GetValue(View, null) as ViewModel;
            if (vm == null)
            {
                Debug.Log("Error : " + componentName + "ViewModel Not Found");
                return false;
            }

            var propertyInfo = vm.GetType().GetProperty(_propertyName);
            if (propertyInfo == null)
            {
                Debug.Log("Error : " + componentName + " doesn't contain  " + _propertyName);
                return false;
            }
            // Accepts only constructed P<T> types; any other property type, generic or not, is
            // rejected.
            if (!propertyInfo.PropertyType.IsGenericType || propertyInfo.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.Log("Error : " + _propertyName + " is not a Property");
                return false;
            }

            var propertyValue = propertyInfo.GetValue(vm, null);
            if (propertyValue == null)
            {
                Debug.Log("Error : " + _propertyName + " is Null");
                return false;
            }
            return true;
        }

        public void DoBind(ViewBase view)
        {
            var className = View.GetType().Name;
            var componentName = className.Substring(0, className.Length - 4);
            var vm = View.GetType().GetProperty(componentName).GetValue(View, null) as ViewModel;

            var propertyInfo = vm.GetType().GetProperty(_propertyName);
            var propertyValue = propertyInfo.GetValue(vm, null);

            // Only P<bool> and P<int> get bindings; any other P<T> passes Check but binds nothing
            // and logs nothing.
            if (propertyValue is P<bool>)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    view.BindProperty((P<bool>)propertyValue, value => gameObject.SetActive(value));
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    view.BindProperty((P<bool>)propertyValue, value => gameObject.SetActive(!value));
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);
                }
            }
            else if (propertyValue is P<int>)
            {
                if (Conditon == MyEnumCondition.GreaterThan)
                {
                    view.BindProperty((P<int>)propertyValue,
                        value => gameObject.SetActive(value > ConditionValue));
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {
                    view.BindProperty((P<int>)propertyValue,
                        value => gameObject.SetActive(value >= ConditionValue));
                }
                else if (Conditon == MyEnumCondition.Equal)
                {
                    // With an int value this is exact equality, e.g. value 3 against 3.0 gives 0 <
                    // Epsilon and the object is active, while a ConditionValue of 3.5 never
                    // matches.
                    view.BindProperty((P<int>)propertyValue,
                        value => gameObject.SetActive(Math.Abs(value - ConditionValue) < double.Epsilon));
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {
                    view.BindProperty((P<int>)propertyValue,
                        value => gameObject.SetActive(value <= ConditionValue));
                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    view.BindProperty((P<int>)propertyValue,
                        value => gameObject.SetActive(value < ConditionValue));
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);
                }
            }
        }
    }
}
