/*
 * Each frame sets the world z position to zero, keeping x and y.
 */
using UnityEngine;

public class ZeroZed : MonoBehaviour
{
    public void Update()
    {
        transform.position -= Vector3.forward * transform.position.z;
    }
}
