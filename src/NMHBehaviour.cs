/*
 * Static helpers shared by the game's behaviours find, enable and destroy objects, load and
 * instantiate resources, play animation clips, attach objects to bones and restore shaders; empty
 * virtual hooks at the end are left for subclasses to override. Resources are looked up first by
 * full path through Resources.Load, then by their last path segment through ResourceLoader. Clips
 * for playback come from one AnimationClipContainer that is loaded on first use and cached in a
 * static field. instantiateResource strips every clip from new instances, so clips reach them only
 * through playAnimationClip. Most failures are logged to NetLogger and the Unity console and
 * reported as null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class NMHBehaviour : MonoBehaviour {
	[NonSerialized]
	static AnimationClipContainer _animationClips = null;

	/// <summary>
	/// Reduces a path to the clip key: 'Motion/hero@attack' keeps 'hero@attack' after the last
	/// slash, then 'attack' after the last '@'.
	/// </summary>
	public static AnimationClip getAnimationClip(string path)  {
		string name = path;
		int i = path.LastIndexOf("/");
		if (0 <= i) {
			name = name.Substring(i + 1);
		}
		string baseName = name;

		i = name.LastIndexOf("@");
		if (0 <= i) {
			baseName = baseName.Substring(i + 1);
		}
		// The container is loaded once and reused; if the path lookup fails, it falls back to the
		// bare '_AnimationClips' name and throws when that fails too.
		if (!_animationClips) {
			path = "Assets_3d/Motion_main/_AnimationClips";
			GameObject res = NMHBehaviour.loadResource(path) as GameObject;
			if (res != null) {
				_animationClips = ExtensionModule.FindComponent<AnimationClipContainer>(res);
			} else {
				res = (GameObject)ResourceLoader.Load("_AnimationClips", typeof(GameObject));
				if (res == null) {
					throw new Exception("cannot instantiate _AnimationClips");
				}
				_animationClips = ExtensionModule.FindComponent<AnimationClipContainer>(res);
				if (_animationClips == null) {
					throw new Exception("invalid animation clip container: " + path);
				}
			}
		}

		AnimationClip clip = _animationClips.GetClip(baseName);
		if (clip == null) {
			throw new Exception("no animation: " + baseName);
		}
		return clip;
	}
	
	public static Side otherSide(Side side) {
		// For the values 0 and 1, swaps one for the other.
		return (Side)(1 - (int)side);
	}
	
	/// <summary>
	/// Depth-first search that never compares t itself: a child's whole subtree is searched before
	/// its next sibling, so a deep match under child 0 wins over a direct child 1 with the same
	/// name.
	/// </summary>
	public static Transform findInDescendants(Transform t, string name) {
		if (t == null)
			return null;
		int size = t.GetChildCount();
		for (int i=0; i<size; i++) {
			Transform d = t.GetChild(i);
			if (d.name == name) {
				return d;
			}
			Transform c = findInDescendants(d, name);
			if (c != null) {
				return c;
			}
		}
		return null;
	}
	
	public static GameObject findGameObjectInDescendants(GameObject go, string name) {
		Transform t = findInDescendants(go.transform, name);
		if (t != null) {
			return t.gameObject;
		} else {
			return null;
		}
	}
	
	/// <summary>
	/// Unlike findAndDisable and destroyGameObjects, a missing object here raises an exception
	/// instead of doing nothing.
	/// </summary>
	public static GameObject findGameObjectWithPath(string path) {
		GameObject go = GameObject.Find(path);
		if (go == null) {
			throw new Exception(new System.Text.StringBuilder("no object named '").Append(path).Append("'").ToString());
		}
		return go;
	}
	
	public static GameObject findAndDisable(string name) {
		GameObject obj = GameObject.Find(name);
		if (obj != null) {
			obj.SetActiveRecursively(false);
			return obj;
		}
		return null;
	}
	
	public static void enableGameObject(GameObject go) {
		if (go != null) {
			go.SetActiveRecursively(true);
		}
	}

	/// <summary>
	/// Deactivates the whole hierarchy, then broadcasts Reset to any component that defines it;
	/// having no receivers is allowed.
	/// </summary>
	public static void disableGameObject(GameObject go) {
		if (go != null) {
			go.SetActiveRecursively(false);
			go.BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static void resetNGUIComponents(GameObject go) {
		if (go != null) {
			go.BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static void destroyNGUIActiveAnimation(GameObject go) {
		go.BroadcastMessage("DestroyActiveAnimation", SendMessageOptions.DontRequireReceiver);
	}
	
	public static void destroyGameObjects(string name) {
		GameObject go = GameObject.Find(name);
		if (go != null) {
			UnityEngine.Object.Destroy(go);
		}
	}
	
	public static void setLayerRecursively(GameObject go, int layer) {
		if (go == null)
			return;
		go.layer = layer;
		foreach(Transform child in go.transform) {
			setLayerRecursively(child.gameObject, layer);
		}
	}
	
	public static void setLayerRecursively(GameObject go, string layer_name) {
		setLayerRecursively(go, LayerMask.NameToLayer(layer_name));
	}
	
	/// <summary>
	/// Tries the full path first, then only the last segment through ResourceLoader:
	/// 'UI/MobageMark' falls back to 'MobageMark'. Returns null when both miss.
	/// </summary>
	public static T loadResourceBase<T>(string path) where T : UnityEngine.Object {
		T res = (T)Resources.Load(path, typeof(T));
		if (res == null) {
			int index = path.LastIndexOf("/");
			string name;
			if (index >= 0) {
				name = path.Substring(index + 1);
			} else {
				name = path;
			}
			res = (T)ResourceLoader.Load(name, typeof(T));
		}
		return res;
	}

	public static GameObject loadResource(string path) {
		return loadResourceBase<GameObject>(path);
	}
	
	/// <summary>
	/// A negative layer keeps the prefab's own layers; the string overload reaches this case when
	/// NameToLayer returns -1 for an unknown name.
	/// </summary>
	public static GameObject instantiateResource(string path, int layer) {
		GameObject res = loadResource(path);
		if (res != null) {
			GameObject obj = GameObject.Instantiate(res, Vector3.zero, Quaternion.identity) as GameObject;
			if (obj == null) {
				string aMessage = "cannot instantiate: " + path;
				NetLogger.AppLog(aMessage, "NMHBehaviour", 129);
				Debug.LogError(aMessage);
			} else {
				// Every clip is removed from the new instance, so playback depends on clips added
				// later by playAnimationClip.
				clearAllAnimationClips(obj.animation);
				if (layer >= 0) {
					setLayerRecursively(obj, layer);
				}
			}
			return obj;
		} else {
			string aMessage = "cannot load resource:" + '\'' + path + '\'';
			NetLogger.AppLog(aMessage, "NMHBehaviour", 136);
			Debug.LogError(aMessage);
			return null;
		}
	}

	public static GameObject instantiateResource(string path, string layername) {
		int layer = LayerMask.NameToLayer(layername);
		return instantiateResource(path, layer);
	}

	public static GameObject instantiateResource(string path) {
		return instantiateResource(path, -1);
	}
	
	public static AudioClip loadAudioClip(string path) {
		return loadResourceBase<AudioClip>(path);
	}
	
	public static void playSound(AudioClip snd) {
		if (snd != null) {
			AudioSource.PlayClipAtPoint(snd, Vector3.zero);
		}
	}
	
	/// <summary>
	/// Returns the clip of the first AnimationState on the loaded prefab without instantiating it;
	/// each failed step logs and returns null.
	/// </summary>
	public static AnimationClip loadAnimationClip(string path)  {
		GameObject obj = loadResource(path);
		if (obj == null) {
			string aMessage = "cannot load:" + path;
			NetLogger.AppLog(aMessage, "NMHBehaviour", 157);
			Debug.LogError(aMessage);
			return null;
		}
		Animation anim = obj.animation as Animation;
		if (anim == null) {
			string aMessage = "not contains any animation:" + path;
			NetLogger.AppLog(aMessage, "NMHBehaviour", 161);
			Debug.LogError(aMessage);
			return null;
		}
		if (anim.GetClipCount() == 0) {
			string aMessage = "not contains any animation clips:" + path;
			NetLogger.AppLog(aMessage, "NMHBehaviour", 164);
			Debug.LogError(aMessage);
			return null;
		}
		
		foreach (AnimationState state in anim) {
			return state.clip;
		}
		string noClipMessage = "no clip in AnimationState:" + path;
		NetLogger.AppLog(noClipMessage, "NMHBehaviour", 168);
		Debug.LogError(noClipMessage);
		return null;
	}
	
	/// <summary>
	/// Adds the clip under its own name when the Animation lacks it and reads only the 'wrapmode'
	/// option, which must hold a WrapMode. It then plays the clip and stops everything else. go
	/// must have an Animation component, and options must not be null.
	/// </summary>
	public static void playAnimationClip(GameObject go, AnimationClip clip, Hashtable options) {
		var name = clip.name;
		Animation anim = go.animation as Animation;
		if (anim.GetClip(name) == null) {
			anim.AddClip(clip, name);
		}
		foreach (var k in options.Keys) {
			if ("wrapmode".Equals(k)) {
				anim.wrapMode = (WrapMode)options[k];
			}
		}
		anim.Play(name, PlayMode.StopAll);
		anim.enabled = false;
		anim.enabled = true;
	}
	
	public static void playAnimationClip(GameObject go, AnimationClip clip) {
		playAnimationClip(go, clip, new Hash());
	}
	
	public static void loadAndPlayAnimation(GameObject go, string path, Hashtable options)  {
		if (go == null || string.IsNullOrEmpty(path)) {
			return;
		}
		AnimationClip clip = getAnimationClip(path);
		if (clip != null) {
			playAnimationClip(go, clip, options);
		}
	}
	
	public static void loadAndPlayAnimation(GameObject go, string path)  {
		loadAndPlayAnimation(go, path, new Hash());
	}
	
	/// <summary>
	/// loop picks WrapMode.Loop and otherwise Once, whereas playMotion uses PingPong for looping.
	/// </summary>
	public static void loadAndPlayAnimation(GameObject go, string path, bool loop)  {
		if (go == null || string.IsNullOrEmpty(path)) {
			return;
		}
		AnimationClip clip = getAnimationClip(path);
		if (clip != null) {
			if (loop) {
				Hash loopOptions = new Hash();
				loopOptions.Add("wrapmode", WrapMode.Loop);
				playAnimationClip(go, clip, loopOptions);
			} else {
				Hash onceOptions = new Hash();
				onceOptions.Add("wrapmode", WrapMode.Once);
				playAnimationClip(go, clip, onceOptions);
			}
		}
	}

	public static void playAnimation(GameObject go, String anim_name) {
		if (go == null)
			return;
		go.animation.Play(anim_name, PlayMode.StopAll);
	}

	/// <summary>
	/// Removing a clip changes the collection being enumerated, so a fresh enumerator is taken
	/// after each removal, and the loop ends once that enumerator finds no state. The default clip
	/// is cleared as well.
	/// </summary>
	public static void clearAllAnimationClips(Animation anim) {
		if (anim == null)
			return;
		
		anim.Stop();
		
		System.Collections.IEnumerator states = anim.GetEnumerator();
		while (states.MoveNext()) {
			anim.RemoveClip((states.Current as AnimationState).clip.name);
			states = anim.GetEnumerator();
		}
		anim.clip = null;
	}
	
	public static void detachFromParent(GameObject weapon) {
		if (weapon == null)
			return;
		weapon.transform.parent = null;
	}
	
	/// <summary>
	/// If the bone is missing, this logs and leaves the object where it was. Otherwise it parents
	/// the object to the bone and resets its local transform so it sits exactly on the bone.
	/// </summary>
	public static void attachToBone(GameObject weapon, GameObject character, string bone_name) {
		if (weapon == null || character == null)
			return;
		Transform t = findInDescendants(character.transform, bone_name);
		if (t == null) {
			string aMessage = "character " + character.name + " does not have a bone named " + bone_name;
			NetLogger.AppLog(aMessage, "NMHBehaviour", 234);
			Debug.LogError(aMessage);
			return;
		}
		weapon.transform.parent = t;
		weapon.transform.localPosition = Vector3.zero;
		weapon.transform.localRotation = Quaternion.identity;
		weapon.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Range with int bounds excludes the maximum: irand(3) gives 0, 1 or 2.
	/// </summary>
	public static int irand(int n) {
		return UnityEngine.Random.Range(0, n);
	}
	
	public static void playMotion(Animation anim, string name, bool loop) {
		if (anim == null)
			return;
		anim.Play(name, PlayMode.StopAll);
		if (loop) {
			anim.wrapMode = WrapMode.PingPong;
		}
		else {
			anim.wrapMode = WrapMode.Once;
		}
	}
	
	public static void enableCollider(GameObject obj) {
		obj.BroadcastMessage("activateCollider", true);
	}
	
	public static void disableCollider(GameObject obj) {
		obj.BroadcastMessage("activateCollider", false);
	}
	
	public static void destroyNoErr(GameObject obj) {
		try {
			if (obj != null) {
				UnityEngine.Object.Destroy(obj);
			}
		} catch (Exception) {
		}
	}
	
	/// <summary>
	/// Acts only when ResourceLoader.USE_ASSET_BUNDLE is set, but still walks the whole tree
	/// through ExtensionModule.Children. The array that reifyMaterialArray returns is discarded;
	/// the effect comes from the shader set on each material object.
	/// </summary>
	public static void reifyMaterials(GameObject obj) {
		if (obj == null) {
			return;
		}
		int j = 0;
		Renderer[] arr = obj.GetComponents<Renderer>();
		int len = arr.Length;
		while (j < len) {
			if (ResourceLoader.USE_ASSET_BUNDLE) {
				reifyMaterialArray(arr[j].materials);
			}
			j++;
		}
		foreach (GameObject child in ExtensionModule.Children(obj)) {
			reifyMaterials(child);
		}
	}

	/// <summary>
	/// Collects every shader name first, then gives each material the shader that Shader.Find
	/// returns for that name. Entries with no material or no shader are copied unchanged.
	/// </summary>
	static Material[] reifyMaterialArray(Material[] ms) {
		if (ms == null || ms.Length <= 0) {
			return null;
		}
		Material[] am = new Material[ms.Length];
		string[] names = new string[ms.Length];
		for (int i=0; i<ms.Length; i++) {
			if (ms[i] == null || ms[i].shader == null) {
				continue;
			}
			names[i] = ms[i].shader.name;
		}
		for (int i=0; i<ms.Length; i++) {
			am[i] = ms[i];
			if (!string.IsNullOrEmpty(names[i])) {
				am[i].shader = Shader.Find(names[i]);
			}
		}
		return am;
	}

	// Hooks that subclasses override; the defaults do nothing.
	public virtual void Awake() {
	}

	public virtual void Start() {
	}

	// ScenePlayer.Player hooks.
	public virtual void awakeSub() {
	}

	public virtual void Initialize() {
	}

	public virtual void doUpdate() {
	}

	protected virtual string InitialState() {
		return string.Empty;
	}

	// Screen hooks (ScreenBinder).
	public virtual void Open() {
	}

	public virtual void Close() {
	}

	public virtual bool IsReady() {
		return true;
	}

	protected virtual bool reload() {
		return false;
	}

	protected virtual int getGotsRoutinePersonID() {
		return 0;
	}

	// Tutorial hook (TutorialBase).
	protected virtual void initializeTable() {
	}

	// PvP motion hooks (NMHPVPMotionsBase).
	public virtual void StartSub() {
	}

	public virtual void initTableSub() {
	}

	// Flow hooks (AppFlow.FlowBase2).
	protected virtual void DoInitialize() {
	}

	public virtual void OnUIMessage(string param) {
	}
}
