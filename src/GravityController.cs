/*
 * Physics gravity follows the device's sideways tilt each frame.
 */
using UnityEngine;
public class GravityController : MonoBehaviour
{
    Vector3 acceleration;
    // Update is called once per frame
    void Update()
    {
        acceleration = Input.acceleration;
        // An x reading of 0.5 turns gravity 40 degrees about z.
        Physics.gravity = Quaternion.AngleAxis(acceleration.x * 80, Vector3.forward) * Quaternion.AngleAxis(80, Vector3.right) * (Vector3.up * -20);
    }
}
