// Stand-in for the engine's audio, movies and legacy animation (UnityEngine): state only. A clip
// plays until its length runs out; an animation state runs for its length at its speed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Media
	{
		/// <summary>Length in seconds of a blank placeholder clip or movie loaded from Resources.</summary>
		internal static float placeholderLength = 2f;
		internal static readonly List<AudioSource> sources = new List<AudioSource>();
		internal static readonly List<MovieTexture> movies = new List<MovieTexture>();
		internal static readonly List<Animation> animations = new List<Animation>();

		internal static void Advance()
		{
			float real = Time.step;
			if (!AudioListener.pause)
				foreach (AudioSource s in sources.ToArray()) s.Advance(real);
			foreach (MovieTexture m in movies.ToArray()) m.Advance(real);
			foreach (Animation a in animations.ToArray()) a.Advance(Time.deltaTime);
		}

		internal static void Reset()
		{
			sources.Clear();
			movies.Clear();
			animations.Clear();
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		bool playing;
		readonly List<float> oneShots = new List<float>();
		float vol = 1;
		public AudioClip clip;
		/// <summary>Clamped to 0..1, as the engine does.</summary>
		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public bool loop;
		public float time;

		public AudioSource() { Media.sources.Add(this); }

		public bool isPlaying { get { return playing || oneShots.Count > 0; } }
		public void Play()
		{
			time = 0;
			playing = clip != null;
		}
		public void Stop() { playing = false; oneShots.Clear(); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		/// <summary>
		/// The volume scale is ignored here: each one-shot only adds its clip length to the
		/// remaining one-shot times, while the engine scales that sound's loudness by volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShots.Add(c.length); }

		internal void Advance(float dt)
		{
			if (destroyed) { Media.sources.Remove(this); return; }
			for (int i = oneShots.Count - 1; i >= 0; i--)
				if ((oneShots[i] -= dt) <= 0) oneShots.RemoveAt(i);
			if (!playing || clip == null) { playing = false; return; }
			time += dt;
			if (time < clip.length) return;
			if (loop) time = clip.length > 0 ? time % clip.length : 0;
			else playing = false;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}

	public sealed class AudioReverbFilter : Behaviour
	{
		public float reverbLevel;
		public float room;
	}

	public sealed class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public sealed class MovieTexture : Texture
	{
		bool playing;
		public float duration;
		public float time;
		public bool loop;

		/// <summary>
		/// Every movie reports 1920 by 1080 in this stub, whatever the file, where the engine gives
		/// the size of the loaded movie.
		/// </summary>
		public MovieTexture() { width = 1920; height = 1080; }
		public bool isPlaying { get { return playing; } }
		public void Play()
		{
			if (!playing) time = 0;
			playing = true;
			if (!Media.movies.Contains(this)) Media.movies.Add(this);
		}
		public void Stop() { playing = false; time = 0; }

		internal void Advance(float dt)
		{
			if (!playing) return;
			time += dt;
			if (time < duration) return;
			if (loop) time = 0;
			else playing = false;
		}
	}

	public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public sealed class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip == null ? 0 : clip.length; } }
	}

	/// <summary>Named clip states that the host or a script adds; the playing ones run for their length.</summary>
	public sealed class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;

		public Animation() { Media.animations.Add(this); }

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip c, string name)
		{
			AnimationState s = this[name];
			if (s == null) states.Add(s = new AnimationState { name = name });
			s.clip = c;
			s.wrapMode = c == null ? WrapMode.Default : c.wrapMode;
		}

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
			if (!s.enabled) s.time = 0;
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// The fade length is ignored and the state starts at once, as Play does, while the engine
		/// blends the animations in over fadeLength.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }

		internal void Advance(float dt)
		{
			if (destroyed) { Media.animations.Remove(this); return; }
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				bool ended = s.speed >= 0 ? s.time >= s.length : s.time <= 0;
				if (!ended || mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) continue;
				s.enabled = false;
				s.time = 0;
			}
		}
	}
}
