/*
 * Logs a greeting once, then each frame's delta time.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    public void Start()
    {
        Debug.Log("Hello, world!");
    }

    public void Update()
    {
        Debug.Log(Time.deltaTime);
    }
}
