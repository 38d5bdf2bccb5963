/*
 * Gives a label a box collider that follows its pivot and raises onPress when the label is
 * pressed. Start finds or adds the collider and subscribes OnModified to the label's modification
 * event. OnModified then moves the collider center whenever the label changes.
 */
using System;
using Boo.Lang;
using UnityEngine;

[RequireComponent(typeof(NMHLabel)), Serializable]
public class FontLabelCollider : NMHBehaviour
{
	public BoxCollider boxCollider;
	public EventDispatcher onPress;
	public FontLabelCollider()
	{
		this.onPress = new EventDispatcher();
	}
	public void Start()
	{
		this.boxCollider = base.gameObject.GetComponent<BoxCollider>();
		if (this.boxCollider == null)
		{
			this.boxCollider = base.gameObject.AddComponent<BoxCollider>();
		}
		NMHLabel component = base.gameObject.GetComponent<NMHLabel>();
		component.mOnModified.AddHandler(component, CompilerGenerated.LabelModifiedHandler.Adapt(new System.Action<NMHLabel>(this.OnModified)));
	}
	/// <summary>
	/// Left pivots set x to 0.5 and right pivots to -0.5. Top pivots set y to -0.5 and bottom
	/// pivots to 0.5. Center pivots keep 0, so TopLeft gives (0.5, -0.5).
	/// </summary>
	public void OnModified(NMHLabel label)
	{
		Vector3 zero = Vector3.zero;
		UIWidget.Pivot pivot = label.pivot;
		switch (pivot)
		{
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Left:
		case UIWidget.Pivot.BottomLeft:
			zero.x = 0.5f;
			break;
		case UIWidget.Pivot.TopRight:
		case UIWidget.Pivot.Right:
		case UIWidget.Pivot.BottomRight:
			zero.x = -0.5f;
			break;
		}
		switch (pivot)
		{
		case UIWidget.Pivot.TopLeft:
		case UIWidget.Pivot.Top:
		case UIWidget.Pivot.TopRight:
			zero.y = -0.5f;
			break;
		case UIWidget.Pivot.BottomLeft:
		case UIWidget.Pivot.Bottom:
		case UIWidget.Pivot.BottomRight:
			zero.y = 0.5f;
			break;
		}
		this.boxCollider.center = zero;
	}
	/// <summary>
	/// Dispatches only when the press starts, not on release.
	/// </summary>
	public void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			this.onPress.Dispatch();
		}
	}
}
