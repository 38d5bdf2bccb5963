/*
 * Quits the application whenever Escape is held, which Unity reports for the Android back key. It
 * also gives lazy access to one hooker component on a root object that survives scene loads.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class AndroidKeyHooker : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	private static AndroidKeyHooker __instance;

	public AndroidKeyHooker()
	{
	}

	[System.NonSerialized]
	private static string OBJNAME = "__AndroidKeyHooker__";

	public void Start()
	{
	}

	public void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
			Application.Quit();
	}

	public static AndroidKeyHooker Instance()
	{
		// Unity's == treats a destroyed component as null, so after destruction the next call
		// finds or builds the object again.
		if (__instance == null)
		{
			// The leading "/" limits Find to root-level objects, so a same-named object nested
			// under a parent is ignored.
			GameObject o_ = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("/", OBJNAME));

			if (o_ == null)
			{
				o_ = new GameObject(OBJNAME);
				UnityEngine.Object.DontDestroyOnLoad(o_);
			}

			__instance = ExtensionModule.SetComponent<AndroidKeyHooker>(o_);
		}

		if (! (__instance != null))
			throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");

		return __instance;
	}

}
