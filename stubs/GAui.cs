// Stand-in for GUI Animator's GAui component (no drawing here): MoveIn and MoveOut start a timed
// move on the engine clock, and IsAnimating reports it until its Duration has run out.

using UnityEngine;

/// <summary>
/// A move lasts Duration seconds of game time (UnityEngine.Time.time) from the moment it starts.
/// </summary>
public class GAui : MonoBehaviour
{
    public float Duration = 0.5f;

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
        return Time.time < _endTime;
    }

    /// <summary>
    /// Stops any move and goes back to the start state, with nothing moving.
    /// </summary>
    public void Reset()
    {
        _endTime = 0f;
    }

    private void StartMove()
    {
        _endTime = Time.time + Duration;
    }
}
