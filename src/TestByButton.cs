/*
 * An AssetBundleLoader subclass with a two-value enum and an empty click handler.
 */
using UnityEngine;

[System.Serializable]
public class TestByButton : AssetBundleLoader {

	public enum EN {
		AAA=1,
		BBB=2
	};

	public void OnClick() {
	}
}
