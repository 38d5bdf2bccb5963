using UnityEngine;

public class LabelHelper : MonoBehaviour {

    public UILabel label;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Every call is logged. When no label is assigned, nothing else happens.
    /// </summary>
    public void SetLabel(string txt)
    {
        print("SetLabel(" + txt + ")");
        if ( label )
        {
            label.text = txt;
        }
    }
}
