/*
 * Holds animation clips; AddClips replaces the whole array with one built from the list, and
 * GetClip returns the first exact name match, or null.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class AnimationClipContainer: MonoBehaviour
{
	public string[]			baseFolder = new string[] { "Resources/Assets_3d/Motion_main" };
	public AnimationClip[]	clips = new AnimationClip[0];

	public void AddClips(List<AnimationClip> _clips)
	{
		clips = (AnimationClip[]) Builtins.array(typeof(AnimationClip), _clips);
	}

	public AnimationClip GetClip(string cname)
	{
		foreach (AnimationClip clip in clips) if (cname == clip.name) return clip;
		return null;
	}
}
