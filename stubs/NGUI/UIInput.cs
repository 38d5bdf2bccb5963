// Stand-in for NGUI 2's UIInput, with the project's own additions (InputStartHandler, SubmitHandler,
// setSubmitHandler). A tap selects it (the UI camera's OnSelect): it takes the focus and InputStartHandler is
// told of its text. The host's typed text goes to the input that has the focus (Submit): it becomes the text,
// the handlers are told of it, OnSubmit is sent to the object, and the focus is let go.
using System;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	static UIInput focused;

	public UILabel label;
	public Action<string> InputStartHandler;
	public Action<string> SubmitHandler;

	[SerializeField] string mText = "";
	object submitParam;
	Action<string, object> submitHandler;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (label != null) label.text = mText;
		}
	}

	// The handler is told of the submitted text and of param.
	public void setSubmitHandler(object param, Action<string, object> handler)
	{
		submitParam = param;
		submitHandler = handler;
	}

	void Awake()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
	}

	void OnSelect(bool selected)
	{
		if (!selected) return;
		focused = this;
		if (InputStartHandler != null) InputStartHandler(text);
	}

	// The host's typed text, into the input that has the focus; false when none has it.
	internal static bool Submit(string typed)
	{
		UIInput input = focused;
		focused = null;
		if (input == null || !input.gameObject.active) return false;
		input.text = typed;
		if (input.SubmitHandler != null) input.SubmitHandler(input.text);
		if (input.submitHandler != null) input.submitHandler(input.text, input.submitParam);
		input.gameObject.SendMessage("OnSubmit", null, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	internal override string Describe() { return "UIInput \"" + text + "\""; }
}
