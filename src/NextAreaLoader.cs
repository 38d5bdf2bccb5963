/*
 * On its first Update this starts a coroutine that waits for the full-screen loading mask to hide
 * and shows a download progress display. It then caches the next area (current area number plus
 * one) while reporting progress, pauses half a second, loads common bundles, removes the display
 * and switches to NextScreenName. That static name is read only at the end.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class NextAreaLoader : NMHBehaviour
{
    [System.NonSerialized]
    public static string NextScreenName = string.Empty;
    public bool isStarted;
    public void Awake()
    {
    }

    public void Start()
    {
    }
    public void Update()
    {
        // isStarted is set before starting the coroutine, so it starts once per instance.
        if (!isStarted)
        {
            string logtxt = "start loader***********************".ToString();
            NetLogger.NetLog(logtxt);
            Debug.Log(logtxt);
            TestFlightSDK.Log(logtxt);
            isStarted = true;
            StartCoroutine(main());
        }
    }
    public static bool IsCahcedNextArea()
    {
        var worldNo = CurrentMissionData.Instance().worldNo;
        // checked makes an overflowing area number throw instead of wrapping.
        var nextAreaNo = checked(CurrentMissionData.Instance().areaNo + 1);
        return ResourceLoader.IsNextAreaCacheReady(worldNo, nextAreaNo);
    }

    IEnumerator main()
    {
        FullNowLoadingMask fullld = SystemProgram.GetCommonPanelUI().FullNowLoading;
        if (fullld != null)
            while (!fullld.isHidden())
                yield return null;

        var dl = DownloadInfo.Create();
        yield return null;

        var worldNo = CurrentMissionData.Instance().worldNo;
        var nextAreaNo = checked(CurrentMissionData.Instance().areaNo + 1);
        var r = ResourceLoader.NextAreaCache(worldNo, nextAreaNo);
        // The loop ends on cache readiness, not progress, so 1f is forced afterwards.
        while (!IsCahcedNextArea())
        {
            dl.setProgress(r.progress);
            yield return null;
        }
        dl.setProgress(1f);

        var wait = 0.5;
        if (wait > 0)
        {
            yield return new WaitForSeconds((float)wait);
        }

        ResourceLoader.LoadCommonBundles();

        while (!ResourceLoader.IsCommonBundlesReady())
        {
            yield return null;
        }
        yield return null;

        dl.destroyMe();
        yield return null;

        SystemProgram.ChangeAlmighty(NextScreenName);
    }
}
