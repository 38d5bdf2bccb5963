using UnityEngine;

/// <summary>
/// The screen's size in pixels, the space that Camera.WorldToScreenPoint gives positions in
/// (UIViewport divides by it to get viewport fractions).
/// </summary>
public static class UIScreenSize {
	public static float width {
		get { return Screen.width; }
	}

	public static float height {
		get { return Screen.height; }
	}
}
