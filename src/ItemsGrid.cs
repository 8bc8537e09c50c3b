/*
 * Rearranges a GridLayoutGroup on the same object so that its columns fill the width. Awake caches
 * the group for HorizonalDistribute, which sets the spacing so the columns reach both edges.
 * Centering looks the group up again and pads both sides equally instead. Each method then
 * restarts the object so the grid lays out again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemsGrid : MonoBehaviour
{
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

    public void HorizonalDistribute()
    {
        var thisRT = GetComponent<RectTransform>();

        _thisGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
        _thisGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        _thisGroup.childAlignment = TextAnchor.UpperLeft;
        // Puts the outer columns on the edges and spreads the gaps. Example: 500 wide, 3 columns
        // of 100 gives 200 / 2 = 100; a single column keeps a finite spacing.
        _thisGroup.spacing = new Vector2()
        {
            x = (thisRT.rect.width - (_thisGroup.constraintCount * _thisGroup.cellSize.x)) / Mathf.Max(1, _thisGroup.constraintCount - 1),
            y = _thisGroup.spacing.y,
            
        };

        _thisGroup.padding.left = 0;
        _thisGroup.padding.right = 0;
              
        // Turning the object off and on runs its disable and enable handling, which makes the
        // layout group rebuild with the new spacing and padding.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }


    public void Centering()
    {
        var thisRT = GetComponent<RectTransform>();
        var thisGroup = GetComponent<GridLayoutGroup>();

        thisGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
        thisGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        thisGroup.childAlignment = TextAnchor.UpperLeft;
        var width = thisGroup.constraintCount * thisGroup.cellSize.x;
        width += (thisGroup.constraintCount - 1) * thisGroup.spacing.x;
      
        // Example: a 500-wide rect with 3 columns of 100 and spacing 20 gives a content width of
        // 340 and 80 padding on each side.
        thisGroup.padding.left = Mathf.CeilToInt((thisRT.rect.width - width) / 2);
        thisGroup.padding.right = Mathf.CeilToInt((thisRT.rect.width - width) / 2);

        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
