/*
 * Sets up the mission selection screen. Open hides the room view, clears the 3D view's setup flag
 * and starts a coroutine that loads the view resource. IsReady reports true only after both that
 * coroutine and the 3D view have finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class ScreenMissionSelect : ScreenBinder {
    bool ready;
    
    public override void Open(){
        SMyRoom.MakeVisible(false);
        // The flag is cleared here so that IsReady waits for this screen's own 3D setup.
        MissionSelectView3D.SetupFinished = false;
        StartCoroutine(main());
    }

    public override void Close(){

    }

    public override bool IsReady(){
        return (ready && MissionSelectView3D.SetupFinished == true);
    }

    private IEnumerator main(){
        
        GameObject obj = Flow.loadResource("UI/mission_select/MissionSelectView");
        if (obj == null) throw new Boo.Lang.Runtime.AssertionFailedException("obj != null");
        yield return null;

        ready = true;
    }
}
