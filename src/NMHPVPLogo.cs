/*
 * Hides or shows this object's sprite by setting its alpha to 0 or 1. It acts only when the given
 * name matches the GameObject's name, so one message sent to many logos affects only that one.
 */
using UnityEngine;

public class NMHPVPLogo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void hide(string myName)
    {
        if ( name.CompareTo(myName) != 0 ) return;
        UISprite spr = GetComponent<UISprite>();
        if ( spr == null ) return;

        spr.color = new Color(1.0f, 1.0f, 1.0f, 0);
    }

    void show(string myName)
    {
        if ( name.CompareTo(myName) != 0 ) return;
        UISprite spr = GetComponent<UISprite>();
        if ( spr == null ) return;

        spr.color = new Color(1.0f, 1.0f, 1.0f, 1);
    }
}
