/*
 * Lays out a Cols by Rows grid of hexagon tile images inside this object's rect. Test sets the
 * shared Point column, row and size values, then hides every pooled image. It reuses the pooled
 * images in order, creates new "tile" images once the pool runs out, and positions each image from
 * a HexaPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MyTests : MonoBehaviour
{
    public Sprite HexagonSprite;
    public List<Image> Images;
    public int Cols = 2;
    public int Rows = 2;

    public void Test()
    {
        Point.TotalCols = Cols;
        Point.TotalRows = Rows;
        Point.PointSize = new Vector2(100, 100);

        var canvasSize = GetComponent<RectTransform>().rect.size;

        // Each axis divides by its count plus half a cell, and the smaller result is used so the
        // cells fit both ways; for example, a 500 by 300 rect with 2 by 2 gives 200 and 120, so
        // cells are 120.
        var  widthScale = canvasSize.x / (Point.TotalCols +.5f);
        var  heightScale = canvasSize.y / (Point.TotalRows +.5f);

        var scaleFactor = widthScale > heightScale ? heightScale : widthScale;

        Point.PointSize = new Vector2(scaleFactor, scaleFactor);

        foreach (var image in Images)
        {
            image.gameObject.SetActive(false);
        }

        int imageIndex = 0;
        for (int col = 0; col < Point.TotalCols; col++)
        {
            for (int row = 0; row < Point.TotalRows; row++)
            {
                var point = new HexaPoint(col, row);
                Image image = null;
                if (imageIndex >= Images.Count)
                {
                    var go = new GameObject();
                    go.name = "tile";
                    go.transform.SetParent(transform, false);
                    image = go.AddComponent<Image>();
                    Images.Add(image);
                }
                else
                    image = Images[imageIndex];

                image.gameObject.SetActive(true);
                image.sprite = HexagonSprite;
                image.rectTransform.sizeDelta = Point.PointSize;
                image.rectTransform.localPosition = point.GetPosHexa(MatchThree.PointAlign.Center);
                imageIndex++;
            }
        }
    }
}
