/*
 * Open starts main, which loads the UI/Option resource, waits one frame and then sets ready, the
 * flag IsReady returns.
 */
using UnityEngine;
using System.Collections;

/// ---------------------------------------------------
[System.Serializable]
public class ScreenOption : ScreenBinder
{
	/// <summary>
	/// Stays false until main has loaded the resource.
	/// </summary>
	bool ready;
	
	GameOptions ui;
	
	/// ---------------------------------------------------
	public ScreenOption()
	{
	}
	
	public override void Open()
	{
		StartCoroutine(main());
	}
	
	/// ---------------------------------------------------
	public override bool IsReady()
	{
		return ready;
	}
	
	/// ---------------------------------------------------
	IEnumerator main()
	{
		GameObject o = Flow.loadResource("UI/Option");
		yield return null;
		ready = true;
	}
}
