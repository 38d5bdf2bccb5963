/*
 * A button that, on press-down only, sends the message named in mySelect to this object and its
 * parents. activateCollider switches its BoxCollider, if present, off or on.
 */
using UnityEngine;

public class NMHPVPSelectButton : MonoBehaviour {
    public string mySelect;
	// Use this for initialization
	void Start () {
	
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnPress(bool isPressed)
    {

        if ( mySelect != null )
        {
            if ( isPressed )
            {

                SendMessageUpwards(mySelect);
            }
        }
    }

    void activateCollider(bool b)
    {
        BoxCollider col = GetComponent<BoxCollider>();
        if ( col != null )
        {
            col.enabled = b;
        }
    }
}
