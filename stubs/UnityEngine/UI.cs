// Stand-in for the Unity engine's UI parts (no Unity here; nothing is drawn and there is no layout
// pass): UnityEngine.Events (UnityEvent), UnityEngine.EventSystems (UIBehaviour, pointer clicks),
// UnityEngine.UI (Text, Image, Button, Toggle, GridLayoutGroup) and Canvas.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Base of the UnityEvents; a serialized field of this kind starts as an empty event.</summary>
    public abstract class UnityEventBase
    {
    }

    /// <summary>A list of listeners called in the order they were added.</summary>
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Base of the UI components. Adding any component derived from it makes the object's transform
    /// a RectTransform.
    /// </summary>
    public class UIBehaviour : MonoBehaviour
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    /// <summary>What a pointer event carries; nothing here needs its details.</summary>
    public class PointerEventData
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : UIBehaviour
    {
        string _text = "";

        public string text
        {
            get => _text;
            set => _text = value ?? "";
        }
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite { get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    /// <summary>A click runs onClick when interactable and active.</summary>
    public class Button : UIBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
        public bool interactable { get; set; } = true;

        public void Click()
        {
            if (interactable && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    /// <summary>Setting isOn to a new value raises onValueChanged with it.</summary>
    public class Toggle : UIBehaviour
    {
        bool _isOn = true;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>Grid settings only; nothing is laid out.</summary>
    public class GridLayoutGroup : UIBehaviour
    {
        public enum Corner { UpperLeft }
        public enum Axis { Horizontal }

        public Corner startCorner { get; set; }
        public Axis startAxis { get; set; }
        public TextAnchor childAlignment { get; set; }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public int constraintCount { get; set; } = 2;
        public RectOffset padding { get; } = new RectOffset();
    }
}

namespace UnityEngine
{
    /// <summary>The root of a UI; its object gets a RectTransform.</summary>
    public class Canvas : Behaviour
    {
    }
}
