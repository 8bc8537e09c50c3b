/*
 * Sizes and positions a GridLayoutGroup on the same object. Scale makes each cell the size of
 * ScaleTransform, and FitSpacing spreads the current children across the rect width. Centering
 * moves the rect so the first cell is centered on the parent's origin, while ArrangePageGrid
 * instead pads both sides equally. Start can run Scale followed by Centering, and a separate flag
 * runs Centering again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutGroupHelper : MonoBehaviour
{
    public bool ScaleOnStart;
    public bool CenteringOnStart;
    public RectTransform ScaleTransform;


    void Start()
    {
        if (ScaleOnStart && ScaleTransform != null)
        {
            Scale();
            Centering();
        }

        if (CenteringOnStart)
        {
            Centering();
        }
    }

    public void Scale()
    {
        var group = gameObject.GetComponent<GridLayoutGroup>();

        group.cellSize = new Vector2(ScaleTransform.rect.width, ScaleTransform.rect.height);
    }

    public void FitSpacing()
    {
        var group = gameObject.GetComponent<GridLayoutGroup>();
        if (group == null)
        {
            Debug.Log("404 Grid Layout Group not found");
            return;
        }

        var rt = gameObject.GetComponent<RectTransform>();

        var rectWidth = rt.rect.width;
        var ccount = group.transform.childCount;
        var used = group.cellSize.x * ccount;

        // Uses the actual child count, not the column setting; a 500-wide rect with 3 children of
        // 100 gives 100, and one child or none gives 0.
        var spacing =  ccount <=1 ? 0 : ((rectWidth - used) / (ccount - 1));
        group.spacing = new Vector2 { x = spacing, y = 0 };
        rt.pivot = new Vector2(.5f,.5f);
    }

    public void Centering()
    {

        var group = gameObject.GetComponent<GridLayoutGroup>();
        if (group == null)
        {
            Debug.Log("404 Grid Layout Group not found");
            return;
        }

        var rt = gameObject.GetComponent<RectTransform>();
        rt.pivot = new Vector2(0, .5f);
        // With the pivot at the left edge, the first cell's center lands at x 0; for example, a
        // cell width of 200 and a left padding of 10 give x -110.
        rt.localPosition =
           new Vector3((-(group.cellSize.x) / 2) - group.padding.left, rt.localPosition.y);
    }


    public void ArrangePageGrid()
    {
        var rt = GetComponent<RectTransform>();
        var thisGroup = GetComponent<GridLayoutGroup>();

        thisGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
        thisGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        thisGroup.childAlignment = TextAnchor.UpperLeft;
        var width = thisGroup.constraintCount * thisGroup.cellSize.x;
        width += (thisGroup.constraintCount - 1) * thisGroup.spacing.x;

        thisGroup.padding.left = Mathf.CeilToInt((rt.rect.width - width) / 2);
        thisGroup.padding.right = Mathf.CeilToInt((rt.rect.width - width) / 2);

        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }


}
