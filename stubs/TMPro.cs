// Stand-in for TextMeshPro's UI text component (TMPro.TextMeshProUGUI); no text is drawn.

using UnityEngine.EventSystems;

namespace TMPro
{
    /// <summary>
    /// A UI component, so its object gets a RectTransform; it only keeps its text.
    /// </summary>
    public class TextMeshProUGUI : UIBehaviour
    {
        private string _text = "";

        public string text
        {
            get { return _text; }
            set { _text = value ?? ""; }
        }
    }
}
