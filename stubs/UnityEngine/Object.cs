// Stand-in for the Unity engine (not Unity itself): objects, game objects, components and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives only the name, where Unity's Object.ToString adds the type in brackets, as in
		/// "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, (Vector3?)position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate(original, null, null);

		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is not GameObject && original is not Component)
				return original; // assets (textures, clips) are shared
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Value is Component c && c is not Transform)
					c.RemapFields(map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.Activated();
			return map[original];
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (obj) Host.destroyQueue.Add((obj, Time.time + t));
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, isAsset;
		/// <summary>
		/// Any string is accepted as a tag here, where Unity throws for a tag that is not defined
		/// in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddInternal(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && !isAsset && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value)
		{
			if (self == value) return;
			if (!value)
				foreach (var b in Behaviours(true)) b.Deactivated();
			self = value;
			if (value) Activated();
		}

		// Runs Awake and OnEnable on what has just become active (held while the host builds a scene).
		internal void Activated()
		{
			if (!activeInHierarchy) return;
			foreach (var b in Behaviours(true)) b.Activated();
		}

		IEnumerable<Behaviour> Behaviours(bool activeOnly)
		{
			if (activeOnly && !self) yield break;
			foreach (var c in components.ToList())
				if (c is Behaviour b) yield return b;
			foreach (var child in transform.children.ToList())
				foreach (var b in child.gameObject.Behaviours(activeOnly)) yield return b;
		}

		Component AddInternal(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in req.types)
					if (GetComponent(t) == null) AddComponent(t);
			var c = AddInternal((Component)Activator.CreateInstance(type));
			if (activeInHierarchy && c is Behaviour b) b.Activated();
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				list.AddRange(GetComponents<T>());
				foreach (var child in transform.children)
					list.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return list.ToArray();
		}

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		// Calls every method of that name on every script of the object, as Unity does.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToList())
					if (c is MonoBehaviour mb && !mb.destroyed)
						foreach (var m in Messages(mb.GetType(), methodName))
						{
							received = true;
							var ps = m.GetParameters();
							object result;
							if (ps.Length == 0) result = m.Invoke(mb, null);
							else if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
								result = m.Invoke(mb, new[] { value });
							else
							{
								Debug.LogError($"Failed to call function {methodName} of class {mb.GetType().Name}: the value {value ?? "(none)"} does not fit its parameters");
								continue;
							}
							if (result is IEnumerator routine) mb.StartCoroutine(routine);
						}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {methodName} has no receiver!");
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> messageCache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static MethodInfo[] Messages(Type type, string name)
		{
			if (messageCache.TryGetValue((type, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return messageCache[(type, name)] = list.ToArray();
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, layer = layer, self = self };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.CopyFrom(transform);
			if (parent != null) copy.transform.SetParentRaw(parent);
			foreach (var c in components.Skip(1))
				map[c] = copy.AddInternal(c.Clone());
			foreach (var child in transform.children)
				child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}

		internal override void DestroyNow()
		{
			foreach (var b in Behaviours(true)) b.Deactivated();
			foreach (var child in transform.children.ToList()) child.gameObject.DestroyNow();
			foreach (var c in components) c.destroyed = true;
			transform.SetParentRaw(null);
			Host.objects.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);

		internal virtual Component Clone() => (Component)MemberwiseClone();

		// Points references to objects of the copied hierarchy at their copies.
		internal void RemapFields(Dictionary<Object, Object> map)
		{
			for (var t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(this);
					if (v is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) is Object e && map.TryGetValue(e, out var ec)) na.SetValue(ec, i);
						f.SetValue(this, na);
					}
				}
		}

		internal override void DestroyNow()
		{
			if (this is Behaviour b) b.Deactivated();
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				if (!value) Deactivated();
				isEnabled = value;
				if (value) Activated();
			}
		}
		internal bool Live => isEnabled && !destroyed && gameObject.activeInHierarchy;

		internal virtual void Activated()
		{
			if (Host.building) { Host.held.Add(this); return; }
			if (!awoken) { awoken = true; Call("Awake"); }
			if (Live) Call("OnEnable");
		}
		internal virtual void Deactivated()
		{
			if (awoken && Live) Call("OnDisable");
		}

		internal void Call(string method)
		{
			if (this is not MonoBehaviour mb) return;
			foreach (var m in GameObject.Messages(GetType(), method))
				if (m.GetParameters().Length == 0 && m.Invoke(this, null) is IEnumerator routine)
					mb.StartCoroutine(routine);
		}
		internal void Call(string method, object value)
		{
			foreach (var m in GameObject.Messages(GetType(), method))
				if (m.GetParameters().Length == 1) m.Invoke(this, new[] { value });
		}

		// Per-frame work of the engine's own components (animation, agents, sound).
		internal virtual void EngineUpdate() { }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waiting;
		internal float resumeAt;
		internal bool done;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<(string method, float due, float rate)> invokes = new List<(string, float, float)>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { routine = routine, owner = this };
			coroutines.Add(co);
			co.Advance();
			return co;
		}
		public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; coroutines.Clear(); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

		public static void print(object message) => Debug.Log(message);

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			typeof(MonoBehaviour).GetField(nameof(coroutines), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, new List<Coroutine>());
			typeof(MonoBehaviour).GetField(nameof(invokes), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, new List<(string, float, float)>());
			c.awoken = c.started = false;
			return c;
		}

		internal override void Deactivated()
		{
			base.Deactivated();
			if (!gameObject.activeInHierarchy || destroyed || !enabled) StopAllCoroutines();
		}

		// Runs what is due this frame: invokes, then coroutines.
		internal void RunScheduled()
		{
			foreach (var inv in invokes.ToList())
			{
				if (inv.due > Time.time + 1e-4f || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.rate >= 0) invokes.Add((inv.method, inv.due + Math.Max(inv.rate, 1e-3f), inv.rate));
				Call(inv.method);
			}
			foreach (var co in coroutines.ToList())
				if (!co.done && co.Due()) co.Advance();
			coroutines.RemoveAll(c => c.done);
		}
	}

	static class CoroutineSteps
	{
		/// <summary>
		/// Any other yielded value, an AsyncOperation included, resumes at the next RunScheduled,
		/// where Unity waits for an AsyncOperation to finish.
		/// </summary>
		internal static bool Due(this Coroutine co) => co.waiting switch
		{
			WaitForSeconds _ => Time.time + 1e-4f >= co.resumeAt,
			Coroutine inner => inner.done,
			_ => true,
		};

		internal static void Advance(this Coroutine co)
		{
			if (!co.routine.MoveNext()) { co.done = true; return; }
			co.waiting = co.routine.Current;
			if (co.waiting is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
			else if (co.waiting is IEnumerator nested) co.waiting = co.owner.StartCoroutine(nested);
		}
	}
}
