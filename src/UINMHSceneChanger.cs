using System;

using UnityEngine;

[Serializable]
public class UINMHSceneChanger : MonoBehaviour {
	
	public string sceneName;
	
	public UINMHSceneChanger() {
		// Default target scene name used when none is set on the object.
		sceneName = "msg_scene_change";
	}
	
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
    }
    
    public void msg_change_scene()
    {
        // Only a null name is skipped; an empty name is still passed to ChangeScene.
        if( sceneName != null )
            SystemProgram.ChangeScene( sceneName );
    }
}
