using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// A button: a click (the UI camera's OnClick to the tapped object) calls its handlers, each with
/// the parameter it was set with. A button without handlers sends "OnUIMessage" upwards instead,
/// with SendParamter or else its object's name, as OnUIMessageSender does (MapArea, PopupMenu and
/// the FlowTable read it). keepMessageSending sends the message as well as calling the handlers:
/// the tutorial sets it when it adds its own handler to a button that works through the message.
/// </summary>
[Serializable]
public class UIMessageSender : MonoBehaviour {

	public delegate void MessageHandler(object param);

	class Handler {
		public MessageHandler handler;
		public object param;
	}

	public string SendParamter;

	public bool keepMessageSending;

	[NonSerialized]
	List<Handler> handlers = new List<Handler>();

	public void OnClick() {
		// A copy: a handler may set other handlers or change the screen.
		foreach (Handler h in handlers.ToArray()) {
			if (h.handler != null) h.handler(h.param);
		}
		if (handlers.Count == 0 || keepMessageSending) {
			string text = SendParamter;
			if (string.IsNullOrEmpty(text)) {
				text = name;
			}
			SendMessageUpwards("OnUIMessage", text, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// The SetHandler calls replace every handler; a handler set without a parameter gets null.
	/// An anonymous "delegate { }" fits both shapes and takes the one-argument form.
	/// </summary>
	[OverloadResolutionPriority(1)]
	public void SetHandler(MessageHandler handler) {
		SetHandler(null, handler);
	}

	public void SetHandler(Action handler) {
		SetHandler(null, handler == null ? null : (MessageHandler)delegate(object param) { handler(); });
	}

	public void SetHandler(object param, MessageHandler handler) {
		handlers.Clear();
		handlers.Add(new Handler { handler = handler, param = param });
	}

	public void AddHandler(Action handler) {
		handlers.Add(new Handler { handler = delegate(object param) { handler(); } });
	}

	public void ClearHandlers() {
		handlers.Clear();
	}
}
