/*
 * Fits this camera's viewport to the screen box between two world-space markers seen through a
 * source camera, which defaults to the main camera, and scales orthographic size by the box's
 * height fraction.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(Camera)), AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1.0f;

    Camera mCam;

    void Start()
    {
        mCam = camera;

        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen y grows upward, so bottomRight gives the rect origin; on an 800x600 screen,
            // markers at (100,500) and (500,200) give (0.125, 0.333, 0.5, 0.5).
            Rect rect = new Rect(
                topLeftPos.x / UIScreenSize.width,
                bottomRightPos.y / UIScreenSize.height,
                (bottomRightPos.x - topLeftPos.x) / UIScreenSize.width,
                (topLeftPos.y - bottomRightPos.y) / UIScreenSize.height);

            float size = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
