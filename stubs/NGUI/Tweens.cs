// Stand-in for NGUI 2's tweens as the game uses them (UITweener, TweenScale, TweenColor, SpringPosition), with
// the project's own additions (TweenScale.fromValue/getFrom/setFrom, TweenColor.getToColor/setFrom, a leading
// wait). A tween runs once from its start to its end (or back to its start, after Play(false)) over its
// duration, in game time, and then turns itself off and sends callWhenFinished to its own object.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public string callWhenFinished;
	// Seconds to wait before the tween starts moving.
	public float leadingWaitTime;

	float factor, waited;
	bool forward = true;

	void Update()
	{
		float delta = Time.deltaTime;
		if (waited < leadingWaitTime)
		{
			waited += delta;
			if (waited < leadingWaitTime) return;
			delta = waited - leadingWaitTime;
		}
		if (!forward) delta = -delta;
		factor = duration > 0f ? Mathf.Clamp01(factor + delta / duration) : forward ? 1f : 0f;
		Sample(factor);
		if (forward ? factor < 1f : factor > 0f) return;
		enabled = false;
		if (!string.IsNullOrEmpty(callWhenFinished))
			gameObject.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	// Plays on from where it is, forward to its end or back to its start.
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	// Back to the start, wait included (the game broadcasts "Reset" to replay its tweens).
	public void Reset()
	{
		factor = 0f;
		waited = 0f;
	}

	// Puts the tweened value at this point (0..1) of the way.
	internal virtual void Sample(float factor) { }
}

public class TweenScale : UITweener
{
	public Vector3 fromValue = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 getFrom() { return fromValue; }
	public void setFrom(Vector3 from) { fromValue = from; }

	internal override void Sample(float factor) { transform.localScale = Vector3.Lerp(fromValue, to, factor); }
}

// Tweens the color of the widget on its object.
public class TweenColor : UITweener
{
	[SerializeField] Color from = Color.white;
	public Color to = Color.white;

	public Color getToColor() { return to; }
	public void setFrom(Color color) { from = color; }

	internal override void Sample(float factor)
	{
		foreach (UIWidget w in gameObject.GetComponents<UIWidget>())
			w.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
				from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
}

// Moves its object's local position towards the target, faster the higher the strength, and stops there.
public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Vector3 position = Vector3.Lerp(transform.localPosition, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
		if ((position - target).magnitude < 1e-3f)
		{
			position = target;
			enabled = false;
		}
		transform.localPosition = position;
	}
}
