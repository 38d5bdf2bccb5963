/*
 * Loads the area map prefab, throws if it or its MapArea component is missing, then waits one
 * frame before reporting ready. Close does nothing.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// あなたのおすすめワールド（エリア指定）呼ばれ。
/// </summary>
[Serializable]
public class ScreenWorldAreaSelect : ScreenBinder
{
    bool ready = false;

    #region ScreenBinder implementation

    public override void Open()
    {
        StartCoroutine(main());
    }
    public override void Close()
    {
    }

    public override bool IsReady()
    {
        return ready;
    }
    #endregion

    IEnumerator main(){

        GameObject obj = Flow.loadResource("UI/area/s_map_area1");
        if (obj == null) throw new Boo.Lang.Runtime.AssertionFailedException("obj != null");
        var maparea = obj.GetComponent<MapArea>();
        if (maparea == null) throw new Boo.Lang.Runtime.AssertionFailedException("maparea != null");

        // IsReady stays false until the frame after the map loads.
        yield return null;
        ready=true;
    }
}
