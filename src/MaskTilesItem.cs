/*
 * Holds the Image whose sprite, size and position MaskTilesBoard sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskTilesItem : MonoBehaviour
{
    public Image Img;
}
