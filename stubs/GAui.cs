// Stand-in for GUI Animator's GAui component (no drawing here): MoveIn and MoveOut start a timed
// move on the engine clock, and IsAnimating reports it until its Duration has run out.

using UnityEngine;

/// <summary>
/// A move lasts Duration seconds of game time (UnityEngine.Time.time) from the moment it starts.
/// </summary>
public class GAui : MonoBehaviour
{
    public float Duration = 0.5f;

    private bool _moving;
    private float _endTime;

    public void MoveIn()
    {
        StartMove();
    }

    public void MoveOut()
    {
        StartMove();
    }

    /// <summary>
    /// True from MoveIn or MoveOut until Duration seconds of game time have passed.
    /// </summary>
    public bool IsAnimating()
    {
        if (_moving && Time.time >= _endTime)
        {
            _moving = false;
        }
        return _moving;
    }

    /// <summary>
    /// Stops any move and goes back to the start state, with nothing moving.
    /// </summary>
    public void Reset()
    {
        _moving = false;
    }

    private void StartMove()
    {
        _moving = true;
        _endTime = Time.time + Duration;
    }
}
