/*
 * On each press of the label button, opens a SoftKeyboard with preset text and a placeholder; the
 * returned text is logged and written into that button's NMHLabel.
 */
using UnityEngine;

[System.Serializable]
public class SoftkeyboardMain : MonoBehaviour
{
	public GameObject labelButton;

	public void Start()
	{
		if(labelButton!=null){
			var btn = labelButton.GetComponent<FontLabelCollider>();
			if(btn!=null){
				btn.onPress.SetHandler(_=>{
						// Each press creates a new SoftKeyboard GameObject, and nothing here
						// destroys it.
						var obj = new GameObject ("SoftKeyboard");
						var component = obj.AddComponent<SoftKeyboard> ();
						component.onGetText = delegate(string text){
							Debug.Log("text="+text);
							if(labelButton!=null){
								var label = labelButton.GetComponent<NMHLabel>();
								if(label!=null){
									label.text = text;
								}
							}
						};
						component.text = "gots!";
						component.placeholder = "input gots";
						component.openKeyboard();
				});
			}
		}
	}
}
