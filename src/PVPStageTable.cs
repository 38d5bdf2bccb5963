using UnityEngine;
using System;

/// <summary>
/// Which stage the fight scenes show. The intro picks it and the fight reads it back, so the
/// object is kept across scene loads.
/// </summary>
[Serializable]
public class PVPStageTable : NMHBehaviour {
	/// <summary>
	/// Name of this object.
	/// </summary>
	[NonSerialized()]
	protected static string OBJNAME	= "__PVPStageTable__";

	/// <summary>
	/// Number of stages, one for each stage bundle of ResourceLoader (Stage0 to Stage5).
	/// </summary>
	[NonSerialized()]
	public static int STAGE_NUM = 6;

	private int lastStageIndex = 0;

	/// <summary>
	/// The stage of a background name: its trailing number ("Stage3", "3"). A name without one, or
	/// out of range, gives stage 0.
	/// </summary>
	public int setStageIndex(string bg) {
		int index = 0;
		if (!string.IsNullOrEmpty(bg)) {
			int start = bg.Length;
			while (start > 0 && char.IsDigit(bg[start - 1]))
				start--;
			int n;
			if (start < bg.Length && int.TryParse(bg.Substring(start), out n) && n >= 0 && n < STAGE_NUM)
				index = n;
		}
		lastStageIndex = index;
		return index;
	}

	/// <summary>
	/// Picks a stage at random for a PvP fight.
	/// </summary>
	public int setPvpStageIndex() {
		lastStageIndex = UnityEngine.Random.Range(0, STAGE_NUM);
		return lastStageIndex;
	}

	/// <summary>
	/// The stage set last, 0 before any.
	/// </summary>
	public int getLastStageIndex() {
		return lastStageIndex;
	}

	// ===
	// Instance
	// ===
	[NonSerialized()]
	static private PVPStageTable __instance;

	static public PVPStageTable Instance() {
		if(__instance == null) {
			GameObject go = GameObject.Find("/" + OBJNAME);
			if(go == null) {
				go = new GameObject(OBJNAME);
				GameObject.DontDestroyOnLoad(go);
			}
			__instance = ExtensionModule.SetComponent<PVPStageTable>(go);
		}

		if(__instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		return __instance;
	}
}
