/*
 * Profile screen that reports ready only after its coroutine sees Profile.INIT_FINISHED become
 * true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class ScreenMyProfile : ScreenBinder {
    protected bool ready;
    
    public override void Open(){
        StartCoroutine(main());
    }

    private IEnumerator main(){
        // The flag is cleared first, so a value left over from an earlier load cannot make this
        // screen ready immediately.
        Profile.INIT_FINISHED = false;
        while(!Profile.INIT_FINISHED) yield return null;

        ready = true;
    }
    
    public override bool IsReady(){
        return ready;
    }
}
