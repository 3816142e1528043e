// Stand-in for the Unity engine (not Unity itself): the host's side. Unity loads scenes and runs the
// frame loop; here the example and the tests do it through this class.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
		internal static readonly List<Behaviour> held = new List<Behaviour>();
		static bool inLoop;
		// Outside a frame, Awake is held until the next Step, so that a scene is whole before it wakes.
		internal static bool building => !inLoop;

		/// <summary>Every message the engine logged (Debug.Log, print, errors).</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What the last OnGUI pass drew: the screen rect and the texture.</summary>
		public static readonly List<(Rect rect, Texture texture)> Drawn = new List<(Rect, Texture)>();

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

		/// <summary>Empties the scene and resets time, input, saved prefs, logs and the random seed.</summary>
		public static void Reset()
		{
			objects.Clear(); destroyQueue.Clear(); held.Clear(); Log.Clear(); Drawn.Clear();
			Time.time = 0; Time.deltaTime = 0;
			Input.Reset(); PlayerPrefs.DeleteAll(); Physics.Reset(); Application.Reset();
			Screen.width = 1024; Screen.height = 768;
			Random.seed = 0;
		}

		/// <summary>Takes an object out of the scene, as a prefab asset that Instantiate copies into it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isAsset = true;
			held.RemoveAll(b => b.transform.IsChildOf(go.transform));
			return go;
		}

		/// <summary>Sets a finger's touch for the coming frames; Began turns Stationary and Ended goes after one frame.</summary>
		public static void Touch(int fingerId, Vector2 position, TouchPhase phase) => Input.SetTouch(fingerId, position, phase);
		/// <summary>Sets the mouse (screen pixels, origin bottom left) and whether its left button is held.</summary>
		public static void Mouse(Vector2 position, bool down) => Input.SetMouse(position, down);
		/// <summary>Presses the mouse at a screen point for one frame, then releases it for one.</summary>
		public static void Click(Vector2 position)
		{
			Mouse(position, true); Step();
			Mouse(position, false); Step();
		}

		public static void Run(float seconds) => Step((int)Math.Round(seconds / Time.fixedDeltaTime));

		/// <summary>Runs frames of Time.fixedDeltaTime each, in Unity's order.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			inLoop = true;
			try
			{
				Time.time += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (var b in held.ToList())
				{
					held.Remove(b);
					if (!b.destroyed && b.gameObject.activeInHierarchy) b.Activated();
				}
				foreach (var b in Behaviours().Where(b => !b.started))
				{
					if (!b.Live) continue;
					b.started = true;
					b.Call("Start");
				}
				Each("FixedUpdate");
				Physics.Step();
				Each("Update");
				foreach (var b in Behaviours().Where(b => b.Live)) b.EngineUpdate();
				foreach (var mb in Behaviours().OfType<MonoBehaviour>())
					if (!mb.destroyed && mb.gameObject.activeInHierarchy) mb.RunScheduled();
				Each("LateUpdate");
				GUI.BeginFrame();
				Drawn.Clear();
				Each("OnGUI");
				foreach (var d in destroyQueue.Where(d => d.due <= Time.time + 1e-4f).ToList())
				{
					destroyQueue.Remove(d);
					if (d.obj) d.obj.DestroyNow();
				}
				Input.EndFrame();
			}
			finally { inLoop = false; }
		}

		static List<Behaviour> Behaviours() =>
			Live().SelectMany(g => g.components.OfType<Behaviour>()).ToList();

		static void Each(string method)
		{
			foreach (var b in Behaviours())
				if (b.started && b.Live) b.Call(method);
		}
	}
}
