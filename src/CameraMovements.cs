/*
 * Each frame centres the main camera on the player, then shifts the view so its edges stay inside
 * the minLeft, maxRight, minBottom and maxTop bounds. The view's half width and height come from
 * projecting the screen corners into world space, so zoom and aspect changes are picked up. The
 * player is only read, and Camera.main is what moves, whichever object holds this component.
 */
using UnityEngine;

public class CameraMovements : MonoBehaviour
{
    public GameObject player;

    public float minLeft;
    public float maxRight;
    public float minBottom;
    public float maxTop;

    void Update()
    {
        Camera gameCamera = Camera.main;
        Vector2 screenOriginInWorldPoint = gameCamera.ScreenToWorldPoint(new Vector3(0f, 0f, gameCamera.nearClipPlane));
        Vector2 screenTopRightInWorldPoint = gameCamera.ScreenToWorldPoint(new Vector3(gameCamera.pixelWidth, gameCamera.pixelHeight, gameCamera.nearClipPlane));

        float halfCameraWidthinWorldPoint = (screenTopRightInWorldPoint.x - screenOriginInWorldPoint.x) / 2f;
        float halfCameraHeightinWorldPoint = (screenTopRightInWorldPoint.y - screenOriginInWorldPoint.y) / 2f;

        float cameraLeftPointInWorld = player.transform.position.x - halfCameraWidthinWorldPoint;
        float cameraTopPointInWorld = player.transform.position.y + halfCameraHeightinWorldPoint;

        float cameraRightPointInWorld = player.transform.position.x + halfCameraWidthinWorldPoint;
        float cameraBottomPointInWorld = player.transform.position.y - halfCameraHeightinWorldPoint;

        // With a half width of 8, player x -10 and minLeft -12, the left edge of -18 is moved up
        // by 6, which centres the view at -4.
        if (cameraLeftPointInWorld < minLeft)
        {
            float difference = minLeft - cameraLeftPointInWorld;
            cameraLeftPointInWorld += difference;
            cameraRightPointInWorld += difference;
        }

        // The right check runs after the left one, so when the bounds are narrower than the view
        // the right bound wins. The bottom check runs last in the same way and wins over the top.
        if (cameraRightPointInWorld > maxRight)
        {
            float difference = cameraRightPointInWorld - maxRight;
            cameraLeftPointInWorld -= difference;
            cameraRightPointInWorld -= difference;
        }

        if (cameraTopPointInWorld > maxTop)
        {
            float difference = cameraTopPointInWorld - maxTop;
            cameraTopPointInWorld -= difference;
            cameraBottomPointInWorld -= difference;
        }

        if (cameraBottomPointInWorld < minBottom)
        {
            float difference = minBottom - cameraBottomPointInWorld;
            cameraTopPointInWorld += difference;
            cameraBottomPointInWorld += difference;
        }

        gameCamera.transform.SetPositionAndRotation(new Vector3((cameraLeftPointInWorld + cameraRightPointInWorld) / 2f, (cameraTopPointInWorld + cameraBottomPointInWorld) / 2f, gameCamera.transform.position.z), gameCamera.transform.rotation);
    }
}
