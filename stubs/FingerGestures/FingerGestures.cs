// Stand-in for FingerGestures 2's static gesture events, as the game subscribes to them. Nothing raises them
// by itself: the host raises them (internal Raise* methods) for the device's gestures.
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }

	public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerLongPressEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void TapEventHandler(Vector2 fingerPos);
	public delegate void SwipeEventHandler(Vector2 startPos, SwipeDirection direction, float velocity);
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerLongPressEventHandler OnFingerLongPress;
	public static event TapEventHandler OnTap;
	public static event SwipeEventHandler OnSwipe;
	public static event DragMoveEventHandler OnDragMove;

	internal static void RaiseFingerDown(int fingerIndex, Vector2 fingerPos) { OnFingerDown?.Invoke(fingerIndex, fingerPos); }
	internal static void RaiseFingerLongPress(int fingerIndex, Vector2 fingerPos) { OnFingerLongPress?.Invoke(fingerIndex, fingerPos); }
	internal static void RaiseTap(Vector2 fingerPos) { OnTap?.Invoke(fingerPos); }
	internal static void RaiseSwipe(Vector2 startPos, SwipeDirection direction, float velocity) { OnSwipe?.Invoke(startPos, direction, velocity); }
	internal static void RaiseDragMove(Vector2 fingerPos, Vector2 delta) { OnDragMove?.Invoke(fingerPos, delta); }
}
