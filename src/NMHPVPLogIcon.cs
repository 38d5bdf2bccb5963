using UnityEngine;

public class NMHPVPLogIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Changes the sprite only; the colour is left as it is. Without a UISprite, nothing happens.
    /// </summary>
    void setIcon(string iconName)
    {
        UISprite spr = GetComponent<UISprite>();
        if ( spr == null ) return;

        spr.spriteName = iconName;
    }



}
