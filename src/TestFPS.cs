/*
 * Toggles between two objects on each new touch; g needs two entries and cur must be 0 or 1.
 */
using UnityEngine;

public class TestFPS : MonoBehaviour
{
    public GameObject[] g;
    public int cur;

    public void Awake()
    {
        Switch();
    }

    public void Update()
    {
        for(int i=0; i<Input.touchCount; i++)
        {
            if(Input.touches[i].phase == TouchPhase.Began)
            {
                Switch();
            }
        }
    }

    private void Switch()
    {
        // Turns the current object on, then flips cur and turns the other off; starting at cur 0,
        // g[0] ends active and g[1] inactive.
        g[cur].SetActiveRecursively(true);
        cur = 1 - cur;
        g[cur].SetActiveRecursively(false);
    }
}
