/*
 * Invokes a configured UnityEvent, then switches the object off and on again.
 */
using UnityEngine;
using UnityEngine.Events;

public class EditorFunctionExecute : MonoBehaviour
{
    public UnityEvent MyEvent;
    public void Execute()
    {
        MyEvent.Invoke();
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
