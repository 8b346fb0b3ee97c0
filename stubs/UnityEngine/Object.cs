// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): lifecycle, messages, cloning and fake null, as src/ calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			// Unity's Instantiate clones any Object, including a single component. This stub casts
			// to GameObject, so any other argument throws.
			GameObject go = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.Activate();
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false);
			go.activeSelf = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.parentT = parent;
			if (!(parent is null)) parent.children.Add(go.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in src.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
			Player.objects.Add(go);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Unity copies only serialized fields (public ones or those marked SerializeField).
			// This stub copies every instance field, private ones too, except those marked
			// EngineState; it remaps references into the copied tree and gives arrays and generic
			// lists new copies.
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(Player.EngineState), false)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
				return na;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) nl.Add(Remap(e, map));
				return nl;
			}
			return v;
		}

		public static void Destroy(Object obj)
		{
			if (obj) Player.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep, asset;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			if (register) Player.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && !asset && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Activate();
			else if (was && !activeInHierarchy) Deactivate();
		}

		// Awake (once) and OnEnable down the active part of the hierarchy.
		internal void Activate()
		{
			if (!activeInHierarchy) return;
			foreach (var b in components.OfType<Behaviour>().ToList()) b.Wake();
			foreach (var child in transform.children.ToList())
				if (child.gameObject.activeSelf) child.gameObject.Activate();
		}

		internal void Deactivate()
		{
			foreach (var b in components.OfType<Behaviour>().ToList())
				if (b.enabled && b.awoken) b.Call("OnDisable");
			foreach (var child in transform.children.ToList())
				if (child.gameObject.activeSelf) child.gameObject.Deactivate();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) is null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Player.FillSerialized(c);
			components.Add(c);
			if (c is Behaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list) where T : Component
		{
			if (!go.activeInHierarchy) return;
			list.AddRange(go.components.OfType<T>().Where(c => !c.destroyed));
			foreach (var child in go.transform.children) Collect(child.gameObject, list);
		}

		public void SendMessage(string methodName) { Send(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, true, options); }

		internal void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				received |= mb.Call(methodName, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[Player.EngineState] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public override string name { get { return go is null ? base.name : go.name; } set { if (go is null) base.name = value; else go.name = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		[Player.EngineState] internal bool awoken, started;
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && go.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			if (enabled && !destroyed && go.activeInHierarchy) Call("OnEnable");
		}

		internal virtual bool Call(string method, object value = null, bool hasValue = false)
		{
			MethodInfo m = null;
			for (Type t = GetType(); m is null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == method && x.GetParameters().Length <= 1)
					.OrderByDescending(x => x.GetParameters().Length == (hasValue ? 1 : 0)).FirstOrDefault();
			if (m is null) return false;
			var ps = m.GetParameters();
			object result;
			try { result = m.Invoke(this, ps.Length == 0 ? null : new[] { hasValue ? value : null }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine && this is MonoBehaviour mb) mb.StartCoroutine(routine);
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			co.Step();
			if (!co.done) Player.coroutines.Add(co);
			return co;
		}

		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add(new Player.Pending { owner = this, method = methodName, due = Time.time + time });
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal float resumeAt;
		internal bool done;

		internal bool Due()
		{
			if (waiting is Coroutine c) return c.done;
			return Time.time >= resumeAt;
		}

		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			waiting = routine.Current;
			resumeAt = waiting is WaitForSeconds w ? Time.time + w.seconds : float.MinValue;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		[Player.EngineState] internal Transform parentT;
		[Player.EngineState] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				// Setting parent in Unity keeps the world position. This stub keeps localPosition,
				// so the world position moves with the new parent.
				bool was = go.activeInHierarchy;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				if (!was && go.activeInHierarchy) go.Activate();
				else if (was && !go.activeInHierarchy) go.Deactivate();
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Unity's Transform.Find also accepts a slash-separated path. This stub matches only a
		/// direct child's exact name, so a path gives null.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name && !c.destroyed); }
		public Transform root { get { return parentT is null ? this : parentT.root; } }

		public Quaternion rotation
		{
			// Unity's rotation is in world space. This stub reads and writes the local Euler
			// angles and ignores the parents.
			get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
			set { localEulerAngles = value.euler; }
		}

		Vector3 WorldScale { get { return parentT is null ? localScale : Vector3.Scale(parentT.WorldScale, localScale); } }

		public Vector3 position
		{
			// Unity's position includes the parents' rotations. This stub combines only the
			// parents' positions and scales, so a rotated parent gives a different result than in
			// Unity.
			get { return parentT is null ? localPosition : parentT.position + Vector3.Scale(parentT.WorldScale, localPosition); }
			set
			{
				if (parentT is null) { localPosition = value; return; }
				Vector3 s = parentT.WorldScale, d = value - parentT.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
	}
}
