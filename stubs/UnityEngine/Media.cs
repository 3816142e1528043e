// Stand-in for the Unity engine (not Unity itself): animation, sound, rendering, GUI, input and the
// application services, each kept plain: state is recorded, nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent(Type type, Type type2) { types = new[] { type, type2 }; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log.Add(message?.ToString()); Console.WriteLine(message); }
		public static void LogError(object message) { Host.Log.Add(message?.ToString()); Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws and records nothing here, where Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class AnimationState
	{
		public string name;
		/// <summary>
		/// length is 1 unless set, where Unity takes a state's length from its clip.
		/// </summary>
		public float speed = 1, length = 1, time;
		public WrapMode wrapMode;
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	// Clips play by name: a Once clip ends after length / speed, a Loop clip keeps playing.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		public WrapMode wrapMode;

		/// <summary>
		/// An unknown name makes a new state here, so Play and CrossFade work for any name and Play
		/// always returns true, where Unity's indexer gives null and Play returns false when no
		/// such clip exists.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing?.name == name;
		public bool Play(string name) { playing = this[name]; playing.time = 0; return true; }
		/// <summary>
		/// Switches at once with no blend, where Unity fades over 0.3 seconds by default; asking
		/// again for the clip already playing does not restart it.
		/// </summary>
		public void CrossFade(string name) { if (playing?.name != name) Play(name); }
		public void Stop() => playing = null;

		// A copy owns its clip states.
		internal override Component Clone()
		{
			var c = (Animation)base.Clone();
			c.states = states.ToDictionary(p => p.Key, p => p.Value.Copy());
			c.playing = playing == null ? null : c.states[playing.name];
			return c;
		}

		internal override void EngineUpdate()
		{
			if (playing == null) return;
			playing.time += Time.deltaTime * playing.speed;
			var mode = playing.wrapMode != WrapMode.Default ? playing.wrapMode : wrapMode;
			if (mode != WrapMode.Loop && mode != WrapMode.PingPong && mode != WrapMode.ClampForever && playing.time >= playing.length) playing = null;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;

		internal override Component Clone()
		{
			var c = (Animator)base.Clone();
			c.parameters = new Dictionary<string, object>(parameters);
			return c;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	// A clip "plays" for its length; PlayOneShot calls are counted per clip.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		float endTime = -1;
		public List<AudioClip> played { get; private set; } = new List<AudioClip>();
		public bool isPlaying => loop ? endTime >= 0 : Time.time < endTime;
		public void Play() { if (clip) { played.Add(clip); endTime = Time.time + clip.length / Math.Max(Math.Abs(pitch), 0.01f); } }
		public void Stop() => endTime = -1;
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
		/// <summary>
		/// volumeScale is ignored here, where Unity scales the shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c) { played.Add(c); endTime = Math.Max(endTime, Time.time + c.length); } }

		// A copy starts with nothing played.
		internal override Component Clone()
		{
			var c = (AudioSource)base.Clone();
			c.played = new List<AudioClip>();
			return c;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		internal Material Copy() => (Material)MemberwiseClone();
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared = new Material();
		bool own;
		// The first read of material gives the renderer its own copy of the shared one; sharedMaterial is never copied.
		public Material material
		{
			get
			{
				if (!own) { shared = shared.Copy(); own = true; }
				return shared;
			}
			set { shared = value; own = true; }
		}
		public Material sharedMaterial { get => shared; set { shared = value; own = false; } }

		internal override Component Clone()
		{
			var c = (Renderer)base.Clone();
			c.own = false;
			return c;
		}
	}
	public class LineRenderer : Renderer
	{
		public Vector3[] positions { get; private set; } = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => positions[index] = position;

		internal override Component Clone()
		{
			var c = (LineRenderer)base.Clone();
			c.positions = (Vector3[])positions.Clone();
			return c;
		}
	}
	public class LensFlare : Behaviour
	{
		public float brightness = 1;
	}
	public class ParticleEmitter : Component
	{
		public bool emit;
		public int particleCount { get; private set; }
		public void Emit() => particleCount++;
	}
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		// A perspective projection: screen pixels, origin bottom left, z = distance in front.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = transform.InverseTransformPoint(p);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return v.z == 0 ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0)
				: new Vector3(Screen.width / 2f + v.x / v.z * f, Screen.height / 2f + v.y / v.z * f, v.z);
		}
	}

	// A GUITexture covers pixelInset offset by its position in screen fractions.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			var r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true;
		public static int depth;
		internal static void BeginFrame() { matrix = Matrix4x4.identity; enabled = true; depth = 0; }

		static Rect ToScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax));
			return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
		}
		// True in the frame the left button is released inside the rect (GUI space: origin top left, through GUI.matrix).
		public static bool Button(Rect position, string text)
		{
			// Only a release inside the rect counts here, where Unity also needs the press to have
			// started on the same button.
			if (!enabled || !Input.GetMouseButtonUp(0)) return false;
			Vector3 m = Input.mousePosition;
			return position.Contains(matrix.inverse.MultiplyPoint3x4(new Vector3(m.x, Screen.height - m.y)));
		}
		public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add((ToScreen(position), image));
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static readonly List<Touch> current = new List<Touch>();
		static bool mouseDown, mouseWasDown;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches => current.ToArray();
		public static int touchCount => current.Count;
		public static Touch GetTouch(int index) => current[index];
		/// <summary>
		/// Only button 0 is tracked, so these give false for every other button, where Unity
		/// reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown && !mouseWasDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouseDown && mouseWasDown;

		internal static void Reset() { current.Clear(); mouseDown = mouseWasDown = false; mousePosition = Vector3.zero; }
		internal static void SetMouse(Vector2 position, bool down) { mousePosition = position; mouseDown = down; }
		internal static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			int i = current.FindIndex(t => t.fingerId == fingerId);
			var touch = new Touch { fingerId = fingerId, position = position, phase = phase };
			if (i >= 0) current[i] = touch; else current.Add(touch);
		}
		internal static void EndFrame()
		{
			mouseWasDown = mouseDown;
			current.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < current.Count; i++)
				current[i] = new Touch { fingerId = current[i].fingerId, position = current[i].position, phase = TouchPhase.Stationary };
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> openedURLs = new List<string>();
		internal static void Reset() { loadedLevelName = ""; openedURLs.Clear(); internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only records the name; no scene is unloaded or loaded here, where Unity replaces the
		/// scene's objects with the new level's.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("LoadLevel " + name); }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
	}
	public class AsyncOperation : YieldInstruction { }

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		/// <summary>
		/// The fullscreen argument is ignored here, where Unity switches the display mode by it.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	// Saved in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void DeleteAll() => prefs.Clear();
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
	}
}
