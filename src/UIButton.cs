/*
 * Calls one stored parameterless handler when the object is pressed, and switches its BoxCollider
 * on or off.
 */
using System;

using UnityEngine;

[Serializable]
public partial class UIButton : MonoBehaviour {
	protected System.Action handler_;

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}

    public void OnPress(bool isPressed)
    {
        // Fires only on the press, not on release.
        if( isPressed && handler_ != null )
            handler_ ();
    }

    public void activateCollider( bool b )
    {
    	BoxCollider bc = GetComponent<BoxCollider>();
    	if( bc != null ) bc.enabled = b;
    }
    
    public void SetHandler( System.Action handler )
    {
        handler_ = handler;
    }
}
