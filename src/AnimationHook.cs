using UnityEngine;
using CompilerGenerated;

[System.Serializable]
public class AnimationHook : NMHBehaviour
{
	// for use Unity events
	
	protected System.Action		handler = null;

	public AnimationHook()

	{
	}

	public void Awake()
	{
	}

	/////////////////////////////////
	//
	// handler 初期化
	//
	public void init(System.Action handler)
	{
		this.handler = handler;
	}

	//////////
	//
	//	(Used by Unity animation functions)
	//
	//  so in the method name must not changed!
	//
	
	public void endOfAnimation()
	{
		// Called by name from animation events, so renaming it breaks the events quietly; with no
		// handler set it does nothing.
		if (handler != null)
		{
			handler();
		}
	}
}
