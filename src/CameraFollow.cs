/*
 * Keeps the camera on the object named monkey, clamping x and y to the serialized bounds and
 * keeping the camera's own z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    float xMax, yMax, xMin, yMin;
    // Transform player //

    Transform target;
    
    void Update()
    {
        target = GameObject.Find ("monkey").transform;
    }

    void LateUpdate()
    {
        transform.position = new Vector3(Mathf.Clamp(target.position.x, xMin, xMax), Mathf.Clamp(target.position.y, yMin, yMax), transform.position.z);
    }
}
