/*
 * Spins the object about its z axis by rotationSpeed degrees every frame.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
    public float rotationSpeed = 0.04f;

    void Update()
    {
        gameObject.transform.Rotate(Vector3.forward, rotationSpeed);
    }
}
