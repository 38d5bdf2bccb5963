/*
 * On click, spawns a model from Resources at the origin on the GUI layer, prints the clips held by
 * a separate motion asset, and gives one of those clips to the model's Animation component.
 */
using UnityEngine;

public class test1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		var assetBundleName = "Assets_3d/Model/chrTGR/TGR001";
		var asset = UnityEngine.Object.Instantiate( Resources.Load(assetBundleName) ) as GameObject;
		
		print("Loaded:" + asset);
		
		
		asset.transform.position=Vector3.zero;
		asset.layer = LayerMask.NameToLayer("GUI");
		
		//load an animation
		var animAssetBundleName = "Assets_3d/Motion/mot_m@ken_1_n";
		var anmO = Resources.Load(animAssetBundleName) as GameObject;
		print("o="+anmO+" type="+anmO.GetType());
		
		print( "anim="+ anmO.animation.GetClip("ken_1_n") );
		print( "anim clip num="+ anmO.animation.GetClipCount() );
		
		var animEnum = anmO.animation.GetEnumerator();
		// Reads only the first state from the enumerator, giving null when the motion asset holds
		// no clips.
		AnimationState anim = animEnum.MoveNext() ? animEnum.Current as AnimationState : null;
		print( "enum ss="+ (anim != null ? anim.clip : null) );

		foreach(AnimationState s in anmO.animation){
			print("anim state:"+ s +" clip:" + s.clip );
		}
		
		// Sets the default clip only; nothing here plays it.
		asset.animation.clip = anmO.animation.GetClip("ken_1_n");

	}
}
