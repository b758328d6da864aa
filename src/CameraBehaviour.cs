/*
 * Each frame places this object at its target's x and y, clamped to an inspector-set rectangle,
 * while keeping its own z.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
    [Header("GameObject")]
    public Transform _gameObject;

    [Header("Camera position restrictions")]
    public float minY;
    public float maxY;
    public float minX;
    public float maxX;

    private void Update()
    {
        UpdateCameraPosition();
    }

    private void UpdateCameraPosition()
    {
        try
        {
            // The clamp applies to the target's position, so with minX 0 and a target at x -3 the
            // x becomes 0. Any exception is logged and the frame goes on.
            transform.position = new Vector3(
                Mathf.Clamp(_gameObject.position.x, minX, maxX),
                Mathf.Clamp(_gameObject.position.y, minY, maxY),
                transform.position.z
            );
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
    }
}
