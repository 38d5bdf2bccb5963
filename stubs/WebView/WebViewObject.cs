// Stand-in for the WebViewObject plugin (a native web view over the game), as the game calls it. Plain: it
// keeps the page's URL, margins and visibility, which `show` prints, and runs no page and no script.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> callback;   // the page's messages would go here; no page runs
	string url = "";
	bool visible;
	int left, top, right, bottom;

	public void Init(Action<string> callback) { this.callback = callback; }
	public void LoadURL(string url) { this.url = url; }
	public void EvaluateJS(string js) { }
	public void SetMargins(int left, int top, int right, int bottom)
	{
		this.left = left;
		this.top = top;
		this.right = right;
		this.bottom = bottom;
	}
	public void SetVisibility(bool visible) { this.visible = visible; }

	internal override string Describe()
	{
		return string.Format("WebViewObject {0} {1}, margins {2} {3} {4} {5}", url, visible ? "visible" : "hidden", left, top, right, bottom);
	}
}
