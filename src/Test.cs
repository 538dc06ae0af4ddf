/*
 * At start, logs the result of GetIntersect for two segments tested against the same box built
 * from (0,0) and (5,3); Update does nothing.
 */
using UnityEngine;
using AShim;

public class Test : MonoBehaviour
{
    void Start()
    {
        Debug.Log(CollisionClass.GetIntersect(new Segment(new Vector2(1,4),new Vector2(4,1)), new Box(new Vector2(0,0), new Vector2(5,3))));
        Debug.Log(CollisionClass.GetIntersect(new Segment(new Vector2(4,4), new Vector2(1,1)), new Box(new Vector2(0,0), new Vector2(5,3))));
    }

    void Update()
    {

    }
}
