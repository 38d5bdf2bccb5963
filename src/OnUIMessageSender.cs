/*
 * Forwards a click upward as an OnUIMessage, carrying SendParamter or, when that is empty, the
 * object's name.
 */
using System;
using UnityEngine;

[Serializable]
public class OnUIMessageSender : MonoBehaviour
{
	public string SendParamter;

	public void Invoke()
	{
		string text = SendParamter;
		if (string.IsNullOrEmpty(text))
		{
			text = name;
		}
		SendMessageUpwards("OnUIMessage", text);
	}
}
