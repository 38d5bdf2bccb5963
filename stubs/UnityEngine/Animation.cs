// Stand-in for Unity's Animation: no poses are computed, but it keeps what plays: the playing clip, its
// time, and the queue of CrossFadeQueued clips that start as the clips before them end. Clips are missing
// art, so a clip asked for by name is a blank clip of one second.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get { return clip.name; } }
		public float time;
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField] List<AnimationClip> clips = new List<AnimationClip>();
		[SerializeField] AnimationClip defaultClip;
		List<string> queue = new List<string>();
		AnimationState playing;
		public WrapMode wrapMode;

		public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; } }
		public bool isPlaying { get { return playing != null; } }
		// The clip playing now, and the clips queued after it, in order.
		internal string playingClip { get { return playing?.name; } }
		internal string[] queuedClips { get { return queue.ToArray(); } }

		/// <summary>
		/// A name with no clip gets a new blank clip of one second, which is added and returned;
		/// Unity returns null instead.
		/// </summary>
		public AnimationClip GetClip(string name)
		{
			AnimationClip c = clips.FirstOrDefault(k => k.name == name);
			if (c == null) AddClip(c = new AnimationClip(), name);
			return c;
		}
		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			clip.name = newName;
			clips.Add(clip);
		}
		public void RemoveClip(string clipName) { clips.RemoveAll(k => k.name == clipName); }
		public int GetClipCount() { return clips.Count; }
		public IEnumerator GetEnumerator() { return clips.Select(k => new AnimationState { clip = k }).ToArray().GetEnumerator(); }

		public bool Play() { return defaultClip != null && Play(defaultClip.name, PlayMode.StopSameLayer); }
		/// <summary>
		/// The mode is ignored, and the result is always true, even for a name that had no clip.
		/// Unity returns false when there is no such clip.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			playing = new AnimationState { clip = GetClip(animation) };
			return true;
		}
		/// <summary>
		/// The fade length is ignored: the clip replaces the playing one at once, where Unity
		/// blends the two over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation, fadeLength, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow || playing == null)
			{
				Play(animation, PlayMode.StopSameLayer);
				return playing;
			}
			this.queue.Add(animation);
			return new AnimationState { clip = GetClip(animation) };
		}
		public void Stop() { playing = null; queue.Clear(); }
		public void Rewind() { if (playing != null) playing.time = 0; }

		internal override void Tick(float deltaTime)
		{
			if (playing == null) return;
			playing.time += deltaTime;
			WrapMode mode = playing.clip.wrapMode != WrapMode.Default ? playing.clip.wrapMode : wrapMode;
			if (playing.time < playing.clip.length || mode == WrapMode.Loop || mode == WrapMode.PingPong) return;
			if (queue.Count == 0) { playing = null; return; }
			float over = playing.time - playing.clip.length;
			playing = new AnimationState { clip = GetClip(queue[0]), time = over };
			queue.RemoveAt(0);
		}
		internal override string Describe()
		{
			return "Animation" + (playing == null ? "" : " playing " + playing.name) + (queue.Count == 0 ? "" : " (" + queue.Count + " queued)");
		}
	}
}
