/*
 * Declares an empty component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragThereholdSetting : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
