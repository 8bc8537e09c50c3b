/*
 * The "a" key toggles a one-second move of the object along a quadratic Bezier curve from (0,
 * -50), bending toward (0, 0), to (-50, 0). After the second has passed, the object holds at the
 * end point. Pressing the key again stops updating its position.
 */
using UnityEngine;

public class MoveTheBal : MonoBehaviour
{
    bool move;
    float startTime;
    private Vector2 point1, point2, point3;
    private float duration = 1.0f;
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown("a"))
        {
            move = !move;

            if (move)
            {
                startTime = Time.time;
                point1 = new Vector2(0, (-50));
                point2 = new Vector2(0, 0);
                point3 = new Vector2((-50), 0);

            }
        }

        if (move)
        {
            float t = (Time.time - startTime) / duration; ;


            Vector2 newPos;
            if (t < 1f)
            {
                newPos = Bezier(t, point1, point2, point3);
            }
            else
            {
                newPos = point3;
            }

            transform.localPosition = newPos;
        }
    }

    /// <summary>
    /// Blends the two lerps once more, so t 0.5 gives ab (0, -25), bc (-25, 0) and a result of
    /// (-12.5, -12.5).
    /// </summary>
    public Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {
        Vector2 ab = Vector2.Lerp(a, b, t);
        Vector2 bc = Vector2.Lerp(b, c, t);

        return Vector2.Lerp(ab, bc, t);
    }
}
