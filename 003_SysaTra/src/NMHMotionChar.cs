using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class NMHMotionChar : NMHBehaviour {
	[Serializable]
	public class SRT {
		public Vector3    pos;
		public Quaternion rot;
		public Vector3    scale;
	}

	List<Transform>             _rootTransforms  = new List<Transform>();
	Dictionary<Transform, SRT>  _initialTransform = new Dictionary<Transform, SRT>();

	protected void keepAllLocals(GameObject obj) {
		_rootTransforms.Clear();
		// Records the rest pose of every transform named "Navel" so resetAllLocals can restore it
		// later.
		foreach (Transform trs in obj.GetComponentsInChildren<Transform>()) {
			if (trs.name == "Navel") {
				_rootTransforms.Add(trs);
				_initialTransform[trs] = new SRT() {pos = trs.localPosition, rot = trs.localRotation, scale = trs.localScale};
			}
		}
	}
	
	protected void resetAllLocals() {
		try {
			foreach (Transform trs in _rootTransforms) {
				if (_initialTransform.ContainsKey(trs)) {
					SRT srt = _initialTransform[trs];
					if (srt != null) {
						trs.localPosition = srt.pos;
						trs.localRotation = srt.rot;
						trs.localScale    = srt.scale;
					}
				}
			}
		} catch (Exception) {
			_rootTransforms.Clear();
		}
	}
}
