/*
 * Spawns an effect resource after an optional delay and places it either at a position or on a
 * named bone of an ICharModel. It then calls an optional handler and destroys the spawned object
 * after span seconds. Create makes a new "<effect>" host. Callers set Model, BoneName, Sticky,
 * OffsetOnBone and EmitHandler before or during the delay, since MainProg reads them only after
 * waiting. The spawned object is parented under the host, and the host stays until destroyMe.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// 任意の場所にエフェクトを表示する
/// </summary>
[Serializable]
public class EffectPlayer : NMHBehaviour {
	protected Coroutine		co;
	protected GameObject	go;
	
	public		string	path;
	public		Vector3	pos;
	public		float	delay;
	public		float	span;
	
	public		ICharModel	model = null;
	public		string		boneName = null;
	/// <summary>
	/// When true the effect is parented to the bone and follows it; when false it is only placed
	/// once at the bone's current position.
	/// </summary>
	public		bool		sticky = false;
	/// <summary>
	/// Offset in the bone's local space: a localPosition when sticky, converted to world space
	/// otherwise.
	/// </summary>
	protected	Vector3		offsetOnBone = new Vector3(0, 0, 0);

	protected System.Action		handler = null;

	public ICharModel Model {
		get {return model;}
		set {model = value;}
	}
	public string BoneName {
		get {return boneName;}
		set {boneName = value;}
	}
	public bool Sticky {
		get {return sticky;}
		set {sticky = value;}
	}
	public Vector3 OffsetOnBone {
		get {return offsetOnBone;}
		set {offsetOnBone = value;}
	}
	
	public System.Action EmitHandler {
		get {return handler;}
		set {handler = value;}
	}
	
	/// <summary>
	/// Returns a fresh host object; the caller is responsible for removing it with destroyMe.
	/// </summary>
	static public EffectPlayer Create() {
		GameObject	go = new GameObject("<effect>");
		EffectPlayer ep = ExtensionModule.SetComponent<EffectPlayer>(go);
		if(ep == null) throw new Boo.Lang.Runtime.AssertionFailedException("ep != null");
		return ep;
	}
	
	public void Start() {
	
	}
		
	public void Update() {
		
	}
	
	/// <summary>
	/// 指定された位置にエフェクトを出します
	/// </summary>
	public void Play(string path, Vector3 pos, float delay, float span) {
		EffectPlayer a = this;
		a.path  = path;
		a.pos   = pos;
		a.delay = delay;
		a.span  = span;
		co = StartCoroutine(a.MainProg());
	}
	
	/// <summary>
	/// このゲームObjの位置にエフェクトを出します
	/// </summary>
	public void Play(string path, float delay, float span) {
		EffectPlayer a = this;
		a.path  = path;
		// The position is captured now, so moving this object during the delay does not move where
		// the effect appears.
		a.pos   = transform.position;
		a.delay = delay;
		a.span  = span;
		co = StartCoroutine(a.MainProg());
	}
	
	/// <summary>
	/// メインタスク
	/// </summary>
	public System.Collections.IEnumerator MainProg() {
		float tmp1 = delay;
		// A delay of zero or less spawns in the same frame the coroutine starts.
		if(tmp1 <= 0) {
		} else {
			yield return new WaitForSeconds(delay);
		}
		
		go = NMHBehaviour.instantiateResource(path, "3D");
		// Parenting under the host means destroying the host also removes a live effect.
		go.transform.parent = transform;
		
		if(model != null) {
			GameObject goModel = model.rootObject();
			// If the model has no root object the coroutine ends here, before the handler and the
			// timed destroy, so the effect stays until its host is destroyed.
			if(goModel == null) yield break;
			
			GameObject	bone = ExtensionModule.FindInDescendants(goModel, boneName);
			if(sticky) {
				ExtensionModule.SetParent(go, bone);
				go.transform.localPosition	= offsetOnBone;
			} else {
				// TransformPoint applies the bone's position, rotation and scale to the offset;
				// the world position is then fixed and does not track the bone.
				go.transform.position = bone.transform.TransformPoint(offsetOnBone);
			}
		} else {
			go.transform.position = pos;
		}
		
		// Runs after placement, so the handler sees the effect already in position.
		if(handler != null)	handler();

		float tmp2 = span;
		// A span of zero or less destroys the effect in the frame it was placed.
		if(tmp2 <= 0) {
		} else {
			yield return new WaitForSeconds(span);
		}
		
		Destroy(go);
		go = null;
	}
	
	/// <summary>
	/// 自身を消す
	/// </summary>
	public void destroyMe() {
		Destroy(gameObject);
	}
}
