using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class DialogMain : MonoBehaviour {
	public GameObject dialogPanel;

	/// <summary>
	/// Debug Method
	/// </summary>
	/// <param name="msg">Message.</param>
	public void debugReport(object msg){
		print(msg);
	}

	// Use this for initialization
	public void Start () {
		StartCoroutine(MainProg());
	}

	/// <summary>
	/// Opens dialog index i%5, that is 0,1,2,3,4,0..., every 3 seconds for as long as the object
	/// lives.
	/// </summary>
	public IEnumerator MainProg(){
		debugReport("MainProg");
		// Runs DisableDialog before the first OpenDialog is sent.
		Initialize();
		for(var i=0;;i++){
			yield return new WaitForSeconds(3);
			dialogPanel.SendMessage("OpenDialog", i%5);
		}
	}

	// Use this for initialization
	public void Awake () {
	}

	public void Initialize(){
		dialogPanel.SendMessage("DisableDialog");
	}
}
