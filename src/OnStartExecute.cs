/*
 * Invokes a configured UnityEvent once when the component starts.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnStartExecute : MonoBehaviour
{
    public UnityEvent MyEvent;
    void Start()
    {
        MyEvent.Invoke();
    }

    void Update()
    {
    }
}
