using UnityEngine;

/// <summary>
/// Simple example, just create a canvas, add me to it, done.
/// </summary>
public class CanvasExtensions : MonoBehaviour
{
    public static Canvas MainCanvas;
    public static RectTransform CanvasRectTransform;


    /// <summary>
    /// Sets the static fields in Awake, so other scripts can read them from Start onward; the last
    /// canvas to wake wins.
    /// </summary>
    void Awake()
    {
        MainCanvas = GetComponent<Canvas>();
        CanvasRectTransform = MainCanvas.transform as RectTransform;
    }
}
