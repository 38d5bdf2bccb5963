using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The label type of DownloadInfo's inspector fields. Named like an interface, but a field that the
/// scene or prefab fills must be a component type, so it is the label class that NMHLabel extends.
/// </summary>
[Serializable]
public class IUILabel : UILabel {
}

/// <summary>
/// The project's label: an NGUI label that tells its listeners (mOnModified) when its text changes,
/// and gives its printed size.
/// </summary>
[Serializable]
public class NMHLabel : IUILabel {

	/// <summary>
	/// The handlers called, in the order added, after the text has changed.
	/// </summary>
	public class ModifiedEvent {
		List<Action> handlers = new List<Action>();

		public void AddHandler(Action handler) {
			handlers.Add(handler);
		}

		// The handler is called with the label given here (FontLabelCollider gives the label itself).
		public void AddHandler(NMHLabel label, Action<NMHLabel> handler) {
			handlers.Add(() => handler(label));
		}

		public void Dispatch() {
			// A copy, so that a handler may add handlers.
			foreach (Action handler in handlers.ToArray()) {
				handler();
			}
		}
	}

	[NonSerialized]
	public ModifiedEvent mOnModified = new ModifiedEvent();

	/// <summary>
	/// Setting the same text again is not a change.
	/// </summary>
	public override string text {
		get { return base.text; }
		set {
			if (base.text == (value ?? "")) return;
			base.text = value;
			mOnModified.Dispatch();
		}
	}

	/// <summary>
	/// The printed size in local units: as NGUI scales a label by its font size, one character by
	/// one line is localScale.x by localScale.y (there is no font to measure here).
	/// </summary>
	public Vector2 size {
		get {
			string[] lines = text.Split('\n');
			int columns = 0;
			foreach (string line in lines) {
				columns = Math.Max(columns, line.Length);
			}
			Vector3 scale = transform.localScale;
			return new Vector2(columns * scale.x, lines.Length * scale.y);
		}
	}
}
