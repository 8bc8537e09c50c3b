/*
 * Makes a GridLayoutGroup hold full pages. Scale sets every cell to the size of PageSizeRT.
 * Centering pivots the rect on its left edge and shifts it so the first page's center sits at the
 * parent's origin. Awake caches the group that Scale and Centering both use, and Start runs them
 * according to the two flags, logging a message when scaling is asked for without PageSizeRT.
 */
using UnityEngine;

using UnityEngine.UI;

public class PagesGrid : MonoBehaviour
{
    public bool ScaleOnStart;
    public bool CenteringOnStart;
    public RectTransform PageSizeRT;

    [HideInInspector()]
    public GridLayoutGroup _thisGroup;
    // Use this for initialization
    void Awake()
    {
        _thisGroup = gameObject.GetComponent<GridLayoutGroup>();

        if (_thisGroup == null)
        {
            Debug.Log("404 GridLayoutGroup not found");
            return;
        }
        
    }

    // Start is called before the first frame update
    void Start()
    {
        if (ScaleOnStart)
        {
            if (PageSizeRT != null)
            {
                Scale();
                Centering();
            }
            else
            {
                print("Please set PageSizeRT");
            }
        }

        if (CenteringOnStart)
        {
            Centering();
        }
    }

    public void Scale()
    {
        if (PageSizeRT != null)
            _thisGroup.cellSize = new Vector2(PageSizeRT.rect.width, PageSizeRT.rect.height);
    }

    public void Centering()
    {
        var rt = gameObject.GetComponent<RectTransform>();
        rt.pivot = new Vector2(0, .5f);
        rt.localPosition =
            new Vector3((-(_thisGroup.cellSize.x) / 2) - _thisGroup.padding.left, rt.localPosition.y);
    }
}
