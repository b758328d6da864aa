/*
 * Moves the object up and down around its starting height by dY each frame, and reverses once it
 * passes distanceUp above or distanceDown below that height.
 */
using UnityEngine;

public class FlyingPlatform : MonoBehaviour
{
    public float dY = 0.01f;
    public float distanceUp = 2.0f;
    public float distanceDown = 2.0f;
    private bool directionUp = true;
    float initialPosition;

    void Start()
    {
        initialPosition = transform.position.y;
    }

    void Update()
    {
        Vector3 currentPosition = transform.position;
        if (directionUp)
        {
            currentPosition.y += dY;
            // The turn happens only after the bound is crossed, so with start 0, distanceUp 2 and
            // dY 0.01 the peak is about 2.01. Speed is per frame.
            if (currentPosition.y > initialPosition + distanceUp)
            {
                directionUp = false;
            }
        }
        else
        {
            currentPosition.y -= dY;
            if (currentPosition.y < initialPosition - distanceDown)
            {
                directionUp = true;
            }
        }
        gameObject.transform.SetPositionAndRotation(currentPosition, transform.rotation);
    }
}
