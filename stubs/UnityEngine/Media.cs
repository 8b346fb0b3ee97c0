// Stand-in for the Unity engine's audio, animation, camera, collider and asset components that
// src/ uses, and the device's banner ad service (ADBannerView), which never loads here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, time;
		public bool isPlaying { get; private set; }

		void OnEnable() { if (playOnAwake && clip) Play(); }
		void OnDisable() { Stop(); }
		public void Play() { time = 0; isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0; }

		internal void Advance(float dt)
		{
			if (!isPlaying) return;
			time += dt;
			if (!loop && (!clip || time >= clip.length)) Stop();
		}
	}

	public class AudioListener : Behaviour { }

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float time, length;
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playAutomatically = true;
		List<AnimationState> states;
		AnimationState playing;

		List<AnimationState> States
		{
			get
			{
				var all = clips.Concat(clip ? new[] { clip } : new AnimationClip[0]).Distinct().ToList();
				if (states == null || states.Count != all.Count)
					states = all.Select(c => new AnimationState { name = c.name, length = c.length }).ToList();
				return states;
			}
		}

		public AnimationState this[string name] { get { return States.FirstOrDefault(s => s.name == name); } }
		public int GetClipCount() { return States.Count; }
		public IEnumerator GetEnumerator() { return States.GetEnumerator(); }
		public bool isPlaying { get { return playing != null; } }

		void OnEnable() { if (playAutomatically && clip) Play(); }
		public bool Play() { return clip && Play(clip.name); }
		public bool Play(string name)
		{
			playing = this[name];
			if (playing != null) playing.time = 0;
			return playing != null;
		}

		internal void Advance(float dt)
		{
			if (playing == null) return;
			playing.time += dt;
			if (playing.time >= playing.length) playing = null;
		}
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		// Orthographic: the camera's position is the screen's centre, orthographicSize half its height.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			// Unity's WorldToScreenPoint applies the camera's rotation, projection and viewport
			// rect. This stub ignores rect and rotation: with a screen height of 720 and a size of
			// 5, one world unit becomes 720 / 10 = 72 pixels.
			Vector3 c = transform.position, d = p - c;
			float unit = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + d.x * unit, Screen.height / 2f + d.y * unit, d.z);
		}
		/// <summary>
		/// Unity's Camera.main returns the first enabled camera tagged MainCamera. This stub picks
		/// an active object named "Main Camera" instead.
		/// </summary>
		public static Camera main { get { return Player.objects.Where(g => g.activeInHierarchy && g.name == "Main Camera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }
	}

	public class TextMesh : Component { public string text = ""; }
	public class Texture2D : Object { }
	public class Material : Object { }

	public enum ADPosition { Top, Bottom }

	public class ADBannerView
	{
		public bool autoSize;
		public ADPosition autoPosition;
		public bool visible { get; private set; }
		public bool loaded { get { return false; } }
		public string error { get { return "no ad service here"; } }
		public bool actionInProgress { get { return false; } }
		public void Show() { visible = true; Debug.Log("ADBannerView.Show"); }
		public void Hide() { visible = false; Debug.Log("ADBannerView.Hide"); }
	}
}
