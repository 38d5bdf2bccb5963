using UnityEngine;

public class TestButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// NGUI calls this on click. It only logs.
    /// </summary>
    void OnClick()
    {
        print("hogehoge");
        
    }
}
