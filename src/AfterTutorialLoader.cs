/*
 * Waits briefly, unloads the common bundles, caches the after-tutorial resources while showing
 * download progress, then reloads the common bundles and moves to my_room.
 */
using UnityEngine;
using System.Collections;

public class AfterTutorialLoader : NMHBehaviour
{
	public void Awake()
	{
	}
	
	public void Start()
	{
		StartCoroutine(main());
	}
	
	private IEnumerator main()
	{
		if (0.5 > 0) yield return new WaitForSeconds(0.5f);
		
		DownloadInfo dl = DownloadInfo.Create();

		// The common bundles stay unloaded while the cache downloads and are reloaded only after
		// it reports ready.
		ResourceLoader.UnloadCommonBundles();
		
		ResourceLoader.Request req = ResourceLoader.AfterTutorialCache();
		
		while (!ResourceLoader.IsAfterTutotirialCacheReady())
		{
			dl.setProgress(req.progress);
			yield return null;
		}
		
		dl.setProgress(1);

		if (0.1 > 0) yield return new WaitForSeconds(0.1f);
		
		ResourceLoader.LoadCommonBundles();
		
		while (!ResourceLoader.IsCommonBundlesReady()) yield return null;
		
		dl.destroyMe();

		SystemProgram.ChangeAlmighty("my_room");
	}
}
