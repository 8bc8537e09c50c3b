/*
 * Lays out UI Image tiles under this object to show which cells of a boolean map are filled, in
 * one of three modes: hexagonal cells, bitmask corner tiles, or one plain tile per filled cell.
 * Both Init overloads run the same three branches. Each run first hides every pooled tile. GetTile
 * then hands out tiles by a counter starting at zero, reusing pooled tiles and creating new ones
 * when the pool runs out, so tiles left from a larger earlier map stay hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MaskTilesBoard : MonoBehaviour
{
    public bool IsHexa;
    public float TileGap;
    public bool UseBitmask;
    public List<MaskTilesItem> Tiles;
    public List<Sprite> MaskSprites;
    public Sprite NonBimaskTileSprite;

    /// <summary>
    /// Hexa decides the hexagonal mode for this call in place of the IsHexa field.
    /// </summary>
    public void Init(bool[,] Map,bool Hexa)
    {
        if (Hexa)
        {
            // Hexagonal mode puts one tile per filled cell at the cell's centred hex position,
            // with the board itself at its local origin.
            DeativeAll();
            transform.localPosition = Vector3.zero;
            int _index = 0;
            for (int x = 0; x < Map.GetLength(0); x++)
            {
                for (int y = 0; y < Map.GetLength(1); y++)
                {
                    if (Map[x, y])
                    {
                        MaskTilesItem tile = GetTile(_index);
                        tile.Img.sprite = NonBimaskTileSprite;
                        tile.Img.rectTransform.sizeDelta = Point.PointSize;
                        Vector2 pos = new HexaPoint(x, y).GetPosHexa(MatchThree.PointAlign.Center);
                        tile.Img.rectTransform.localPosition = pos;
                        _index++;
                    }
                }
            }
        }
        else if (UseBitmask)
        {
            gameObject.SetActive(true);
            DeativeAll();
            // Tiles here sit on cell corners, so the board is shifted by minus half a tile in x
            // and y from cell (0,0), and corner (x,y) lands where its touching cells meet.
            transform.localPosition = Point.Zero.GetPos() - new Vector3(Point.PointSize.x / 2, Point.PointSize.y / 2);
            // The corner grid is one larger than Map in each dimension, so these loops run one
            // extra column and row.
            int[,] maskMap = MaskExtensions.GetMaskMap(Map);
            int _index = 0;
            for (int x=0; x< maskMap.GetLength(0); x++)
            {
                for (int y=0;y<maskMap.GetLength(1); y++)
                {
                    // Code 0 means no touching cell is filled, so no tile is drawn there.
                    if (maskMap[x,y]>0)
                    {
                        MaskTilesItem tile = GetTile(_index);
                        // MaskSprites is indexed directly by the code, so it needs an entry for
                        // every code up to 15 that can occur; index 0 is never read.
                        tile.Img.sprite = MaskSprites[maskMap[x,y]];
                        tile.Img.rectTransform.sizeDelta = Point.PointSize;
                        Vector2 pos = new Vector2(x * Point.PointSize.x, y*Point.PointSize.y);
                        tile.Img.rectTransform.localPosition = pos;
                        _index++;
                    }
                }
            }
        }
        else
        {
            // Plain mode puts one tile with the single non-bitmask sprite on each filled cell, at
            // the cell's Point position.
            DeativeAll();
            transform.localPosition = Vector3.zero;
            int _index = 0;
            for (int x = 0; x < Map.GetLength(0); x++)
            {
                for (int y = 0; y < Map.GetLength(1); y++)
                {
                    if (Map[x, y])
                    {
                        MaskTilesItem tile = GetTile(_index);
                        tile.Img.sprite = NonBimaskTileSprite;
                        tile.Img.rectTransform.sizeDelta = Point.PointSize;
                        Vector2 pos = new Point(x,y).GetPos();
                        tile.Img.rectTransform.localPosition = pos;
                        _index++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same layout as the two-argument overload, with the hexagonal choice read from IsHexa.
    /// </summary>
    public void Init(bool[,] Map)
    {
        if (IsHexa)
        {
            DeativeAll();
            transform.localPosition = Vector3.zero;
            int _index = 0;
            for (int x = 0; x < Map.GetLength(0); x++)
            {
                for (int y = 0; y < Map.GetLength(1); y++)
                {
                    if (Map[x, y])
                    {
                        MaskTilesItem tile = GetTile(_index);
                        tile.Img.sprite = NonBimaskTileSprite;
                        tile.Img.rectTransform.sizeDelta = Point.PointSize;
                        Vector2 pos = new HexaPoint(x, y).GetPosHexa(MatchThree.PointAlign.Center);
                        tile.Img.rectTransform.localPosition = pos;
                        _index++;
                    }
                }
            }
        }
        else if (UseBitmask)
        {
            gameObject.SetActive(true);
            DeativeAll();
            transform.localPosition = Point.Zero.GetPos() - new Vector3(Point.PointSize.x / 2, Point.PointSize.y / 2);
            int[,] maskMap = MaskExtensions.GetMaskMap(Map);
            int _index = 0;
            for (int x = 0; x < maskMap.GetLength(0); x++)
            {
                for (int y = 0; y < maskMap.GetLength(1); y++)
                {
                    if (maskMap[x, y] > 0)
                    {
                        MaskTilesItem tile = GetTile(_index);
                        tile.Img.sprite = MaskSprites[maskMap[x, y]];
                        tile.Img.rectTransform.sizeDelta = Point.PointSize;
                        Vector2 pos = new Vector2(x * Point.PointSize.x, y * Point.PointSize.y);
                        tile.Img.rectTransform.localPosition = pos;
                        _index++;
                    }
                }
            }
        }
        else
        {
            DeativeAll();
            transform.localPosition = Vector3.zero;
            int _index = 0;
            for (int x = 0; x < Map.GetLength(0); x++)
            {
                for (int y = 0; y < Map.GetLength(1); y++)
                {
                    if (Map[x, y])
                    {
                        MaskTilesItem tile = GetTile(_index);
                        tile.Img.sprite = NonBimaskTileSprite;
                        tile.Img.rectTransform.sizeDelta = Point.PointSize;
                        Vector2 pos = new Point(x, y).GetPos();
                        tile.Img.rectTransform.localPosition = pos;
                        _index++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Callers ask for indices counting up from zero, so i is at most Tiles.Count and only the
    /// index just past the pool needs a new tile.
    /// </summary>
    private MaskTilesItem GetTile(int i)
    {
        if (i == Tiles.Count)
        {
            GameObject go = new GameObject();
            go.name = "Tile";
            RectTransform rect= go.AddComponent<RectTransform>();
            MaskTilesItem tile = go.AddComponent<MaskTilesItem>();
            tile.Img = go.AddComponent<Image>();
            // After parenting, local position and scale are reset so the tile starts at the board
            // origin at unit scale whatever the parent's transform.
            go.transform.SetParent(transform, true);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            Tiles.Add(tile);
        }
        Tiles[i].gameObject.SetActive(true);
        return Tiles[i];
    }

    /// <summary>
    /// Hides every pooled tile without destroying it; the Init branches then reactivate only the
    /// tiles they place.
    /// </summary>
    private void DeativeAll()
    {
        foreach (MaskTilesItem item in Tiles)
        {
            item.gameObject.SetActive(false);
        }
    }
}
