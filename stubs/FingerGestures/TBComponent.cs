// Stand-in for FingerGestures 2's toolbox base component (TBComponent), as the game's TBLongPress uses it: the
// finger that raised the gesture, and Send, which sends the message's method to this object.
using System;
using UnityEngine;

public class TBComponent : MonoBehaviour
{
	public delegate void EventHandler<T>(T sender);

	[Serializable]
	public class Message
	{
		public string methodName;
		public Message(string methodName) { this.methodName = methodName; }
	}

	public int FingerIndex { get; protected set; }
	public Vector2 FingerPos { get; protected set; }

	// The message's method on this object, with this component as the argument; no receiver is needed.
	public bool Send(Message message)
	{
		gameObject.SendMessage(message.methodName, this, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
