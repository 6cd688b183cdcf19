// Plain stand-in of the Unity engine for running this game's scripts here: sprites, sound sources
// that keep their state but play nothing, and animations whose clip length the host sets.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public AudioRolloffMode rolloffMode;
		public float volume = 1, pitch = 1;
		bool playing;
		float startTime;

		public void PlayDelayed (float delay) { playing = true; startTime = Time.time + delay; }
		public void Stop () { playing = false; }
		public void PlayOneShot (AudioClip clip) { }
		public bool isPlaying { get { return playing && Time.time >= startTime; } }
	}

	public class AnimationState {
		public float speed = 1, time, length;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		public void Play () { isPlaying = true; }
	}
}
