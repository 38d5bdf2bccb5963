/*
 * Opening this screen starts a coroutine that waits one frame and then ends without further work.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ScreenBossResultLose : ScreenBinder {
    public ScreenBossResultLose() {
    }

    public override void Open() {
        ScreenBossResultLose screen = this;
        StartCoroutine(screen.main());
    }

    IEnumerator main() {
        // Yielding null resumes next frame.
        yield return null;
    }
}
