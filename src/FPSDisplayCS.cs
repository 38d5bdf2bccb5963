/*
 * Shows the frame rate in a GUI label, recomputed every frame as the inverse of Unity's smoothed
 * frame time.
 */
using UnityEngine;

public class FPSDisplayCS : MonoBehaviour
{
    float fps = 0.0f;
    public Rect pos = new Rect (10, 10, 150, 100);

    public void Update()
    {
        fps = 1.0f / Time.smoothDeltaTime;
    }
 
    public void OnGUI()
    {
        GUI.Label (pos, "FPS:" + fps);
    }
}
