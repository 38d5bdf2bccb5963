/*
 * Drives a character built from one model that is loaded by path and parented under this object,
 * with defaults that subclasses can override. Load instantiates the model and records the local
 * pose of every transform named Navel. PlayAnimation restores those poses before starting a
 * motion, so each motion begins from the loaded pose and not from wherever the last motion left
 * the root. Attached objects are tracked so they can be released one at a time or all together.
 */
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

	/// <summary>
	/// GetComponentsInChildren includes obj itself and, by default, only active objects. The
	/// dictionary is not cleared, so entries for earlier transforms remain.
	/// </summary>
	protected void keepAllLocals(GameObject obj) {
		_rootTransforms.Clear();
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
			// Any failure while restoring drops the whole list, so later resets do nothing until
			// keepAllLocals runs again.
			_rootTransforms.Clear();
		}
	}

	// The ICharModel members. The defaults drive one model loaded from a path and hung under this
	// object; CharModel overrides them for its table of parts.
	GameObject _baseModel;
	List<GameObject> _attachments = new List<GameObject>();

	public virtual bool isReady() {
		return true;
	}

	public virtual void Load(string path) {
		// The earlier model is destroyed first, and the pose record is taken over this whole
		// object, not only the new model.
		if (_baseModel != null) {
			UnityEngine.Object.Destroy(_baseModel);
		}
		_baseModel = NMHBehaviour.instantiateResource(path);
		if (_baseModel != null) {
			_baseModel.transform.parent = gameObject.transform;
			_baseModel.transform.localPosition = Vector3.zero;
			_baseModel.transform.localRotation = Quaternion.identity;
			_baseModel.transform.localScale = Vector3.one;
			keepAllLocals(gameObject);
		}
	}

	public virtual void PlayAnimation(string motion, bool loop) {
		resetAllLocals();
		NMHBehaviour.loadAndPlayAnimation(GetBaseModel(), motion, loop);
	}

	public virtual void enable() {
		NMHBehaviour.enableGameObject(gameObject);
	}

	public virtual void disable() {
		NMHBehaviour.disableGameObject(gameObject);
	}

	public virtual GameObject GetBaseModel() {
		// Without a loaded model, animation and attachments act on this object itself.
		return _baseModel != null ? _baseModel : gameObject;
	}

	public virtual void attach(GameObject gobj, string bone) {
		_attachments.Add(gobj);
		NMHBehaviour.attachToBone(gobj, GetBaseModel(), bone);
	}

	public virtual void detach(GameObject gobj) {
		// Only objects that were added by attach are unparented.
		if (_attachments.Remove(gobj)) {
			NMHBehaviour.detachFromParent(gobj);
		}
	}

	public virtual void detachAll() {
		foreach (GameObject gobj in _attachments) {
			NMHBehaviour.detachFromParent(gobj);
		}
		_attachments.Clear();
	}

	public virtual void DestroyMe() {
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual GameObject rootObject() {
		return gameObject;
	}

	// An unknown bone name gives the root transform, as CharModel does.
	public virtual Transform bone(string boneName) {
		Transform t = NMHBehaviour.findInDescendants(transform, boneName);
		return t != null ? t : transform;
	}

	// A single model has no colour table: colours stay as loaded.
	public virtual void setDefaultColor() {
	}

	public virtual void changeColor(MaterialColorType type, int colorId) {
	}
}
