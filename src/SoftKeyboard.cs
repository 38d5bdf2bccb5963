using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SoftKeyboard : MonoBehaviour
{
	/// <summary>
	/// Seeds the on-screen keyboard and is replaced by the text it returns.
	/// </summary>
	public string text = string.Empty;
	public string placeholder = string.Empty;

	public delegate void OnReceiveMessage(string text);
	public OnReceiveMessage onGetText;
	
	public void openKeyboard()
	{
		// In the editor no keyboard opens, and the callback gets the current text unchanged.
		if (Application.isEditor)
		{
			Debug.Log ("openKeyboard");
			if (onGetText != null) onGetText(text);
		}
		else
		{
			StartCoroutine(keyboardMain());
		}
	}

	public IEnumerator keyboardMain()
	{
		var autocorrect = true;
		var multiline = false;
		var secure = false;
		var alert = false;
		var keyboard = iPhoneKeyboard.Open(text, iPhoneKeyboardType.Default, autocorrect, multiline, secure, alert, placeholder);
		// Checks once per frame until the keyboard reports done.
		while (!keyboard.done)
		{
			yield return null;
		}
		__onGetText__(keyboard.text);
	}

	public void __onGetText__(string text_)
	{
		Debug.Log ("__onGetText__:" + text_);
		// Stored before the callback runs, so handlers reading text see the new value.
		text = text_;
		if (onGetText != null) onGetText(text_);
	}
}
