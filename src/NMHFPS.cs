/*
 * Shows the smoothed frame rate as a label at pos and reapplies requiredFPS as the target frame
 * rate every frame, so edits take effect while running.
 */
using System;
using UnityEngine;

[Serializable]
public class NMHFPS : MonoBehaviour {
    public Rect pos = new Rect(10, 10, 150, 100);
    public int requiredFPS = 60;

    private float fps;

    public void Start() {
        Application.targetFrameRate = requiredFPS;
    }

    public void Update() {
        fps = 1.0f / Time.smoothDeltaTime;
        Application.targetFrameRate = requiredFPS;
    }

    public void OnGUI() {
        GUI.Label(pos, "FPS:" + fps);
    }
}
