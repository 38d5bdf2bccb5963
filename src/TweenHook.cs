/*
 * Forwards a UITweener's finish notification to a C# callback. init points the tween's
 * callWhenFinished at endOfAnimation and stores the handler on the attached hook. Calling init
 * again replaces the previous handler.
 */
using System;
using UnityEngine;

public delegate void TweenHookCallback();

[System.Serializable]
public class TweenHook : NMHBehaviour
{
	protected TweenHookCallback handler;

	public TweenHook() {
	}

	public void endOfAnimation() {
		if (handler != null) handler();
	}

	public static TweenHook init(UITweener tween, TweenHookCallback handler) {
		if (tween == null) {
			return null;
		}
		tween.callWhenFinished = "endOfAnimation";
		TweenHook inst = ExtensionModule.SetComponent<TweenHook>(tween.gameObject);
		inst.handler = handler;
		return inst;
	}
}
