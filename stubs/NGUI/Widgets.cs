// Stand-in for NGUI 2's widgets as the game uses them (UIWidget, UILabel, UISprite and its sliced and filled
// kinds, UIAtlas, UISlider, UIPanel, UIAnchor, UIRoot, UIDragObject), with the project's own additions
// (UILabel.setText, UIAtlas.material/sprites, UISlider.initialValue, a readable UIDragObject.mPressed).
// Plain: nothing is drawn; each widget holds its values, and `show` prints them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mDepth;
	[SerializeField] Pivot mPivot = Pivot.Center;

	public Color color { get { return mColor; } set { mColor = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public virtual string text { get { return mText; } set { mText = value ?? ""; } }

	public void setText(string text) { this.text = text; }

	internal override string Describe() { return GetType().Name + " \"" + text + "\""; }
}

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	internal override string Describe() { return GetType().Name + " " + spriteName; }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite { }

// An atlas: its material (the texture) and the named rectangles of its sprites.
[UnityEngine.PrefabOnly]
public class UIAtlas : MonoBehaviour
{
	[Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer, inner;
	}

	public Material material;
	public List<Sprite> sprites = new List<Sprite>();
}

public class UISlider : MonoBehaviour
{
	// The stored value, 0..1, that sliderValue reads and writes.
	public float initialValue = 1f;

	public float sliderValue { get { return initialValue; } set { initialValue = Mathf.Clamp01(value); } }

	internal override string Describe() { return "UISlider " + sliderValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }
}

public class UIPanel : MonoBehaviour { }

public class UIAnchor : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
	public bool automatic = true;
	public int manualHeight = 720;
}

// Moves its target (an inspector value) by the UI camera's OnDrag delta, a screen pixel a unit of the target's
// parent; it knows whether it is pressed (between the UI camera's OnPress(true) and OnPress(false)).
public class UIDragObject : MonoBehaviour
{
	public Transform target;
	public bool mPressed;

	void OnPress(bool pressed) { mPressed = pressed; }
	void OnDrag(Vector2 delta) { if (target != null) target.localPosition += new Vector3(delta.x, delta.y, 0); }
}
