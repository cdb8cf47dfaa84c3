// Host side of the engine stand-in: what the engine's player loop, scene loader and touch screen do. The start
// program and the tests build objects, step frames, touch UI items, send messages and read what the devices recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double clock;
		static int frame;

		/// <summary>Where PlayerPrefs.Save writes.</summary>
		public static string prefsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		/// <summary>What the device stand-ins were asked to do.</summary>
		public static readonly List<AudioClip> sounds = new List<AudioClip>();
		public static readonly List<string> urls = new List<string>();
		public static readonly List<string> analytics = new List<string>();
		public static int vibrations;
		/// <summary>Exceptions thrown by scripts, which the engine logs and survives.</summary>
		public static readonly List<string> errors = new List<string>();

		/// <summary>Empties the scene, the resources, the time, the input, the recordings and the saved prefs.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects) {
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
			objects.Clear(); resources.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear();
			sounds.Clear(); urls.Clear(); analytics.Clear(); errors.Clear();
			vibrations = 0; clock = 0; frame = 0;
			Time.time = 0; Time.deltaTime = 0;
			Input.acceleration = Vector3.zero; Input.touches = new Touch[0]; Input.mousePosition = Vector3.zero;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>A new prefab root kept out of the scene under a Resources path: objects under it get no
		/// messages until instantiated.</summary>
		public static GameObject Prefab(string path)
		{
			GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			root.asset = true;
			resources[path] = root;
			return root;
		}

		/// <summary>One frame: Start the new behaviours, Update the live ones, then due Invokes and coroutine steps,
		/// then destroys.</summary>
		public static void Step(float deltaTime = 0.02f)
		{
			clock += deltaTime;
			frame++;
			Time.time = (float) clock;
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && b.gameObject.live && b.enabled && !b.destroyed) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && b.gameObject.live && b.enabled && !b.destroyed) Send(b, "Update", null);
			}
			foreach (Invocation i in invokes.FindAll(i => i.due <= Time.time + 1e-4f)) {
				invokes.Remove(i);
				if (i.target) Send(i.target, i.method, null);
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frame > c.resumeFrame && c.resumeAt <= Time.time + 1e-4f) Resume(c);
			}
			Object[] doomed = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in doomed) Destroy(o);
		}

		/// <summary>Steps frames for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += 0.02f) Step();
		}

		/// <summary>Calls the named method on every behaviour of a live object, private ones too, as the engine's
		/// SendMessage does (disabled behaviours included).</summary>
		public static void SendMessage(GameObject go, string method, object argument = null)
		{
			if (!go.live) return;
			bool received = false;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) received |= Send(c, method, argument);
			}
			if (!received) errors.Add("SendMessage " + method + " has no receiver on " + go.name);
		}

		/// <summary>A finger down on the object's UI item, at a screen point. Nothing happens where a touch could
		/// not reach: an inactive object, a disabled item or a disabled collider.</summary>
		public static bool Press(GameObject go, Vector2 position)
		{
			tk2dUIItem item = go.GetComponent<tk2dUIItem>();
			if (!Touchable(go) || item == null) return false;
			item.touch = new tk2dUITouch { position = position };
			item.pressed = true;
			Guard(item.RaiseDown);
			return true;
		}

		/// <summary>The finger moves; a pressed item follows it through tk2dUIManager.OnInputUpdate.</summary>
		public static void Drag(GameObject go, Vector2 position)
		{
			go.GetComponent<tk2dUIItem>().touch = new tk2dUITouch { position = position };
		}

		/// <summary>The finger lifts: OnRelease, then OnClick.</summary>
		public static void Release(GameObject go)
		{
			tk2dUIItem item = go.GetComponent<tk2dUIItem>();
			if (!item.pressed) return;
			item.pressed = false;
			Guard(item.RaiseRelease);
			Guard(item.RaiseClick);
		}

		/// <summary>A tap: press and release on the object's UI item, if any, then the message the item sends by
		/// name, if any. Returns false where a touch could not reach the object.</summary>
		public static bool Tap(GameObject go, string message = null)
		{
			if (!Touchable(go)) return false;
			if (go.GetComponent<tk2dUIItem>() != null) {
				Press(go, go.GetComponent<tk2dUIItem>().touch.position);
				Release(go);
			}
			if (message != null) SendMessage(go, message);
			return true;
		}

		static bool Touchable(GameObject go)
		{
			tk2dUIItem item = go.GetComponent<tk2dUIItem>();
			return go.live && (go.collider == null || go.collider.enabled) && (item == null || item.enabled);
		}

		static void Guard(Action action)
		{
			try { action(); } catch (Exception e) { Fail(e); }
		}

		static void Fail(Exception e)
		{
			Console.WriteLine(e);
			errors.Add(e.ToString());
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray()) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour b) list.Add(b);
				}
			}
			return list;
		}

		/// <summary>Calls a message method by name, private ones too; returns whether the behaviour has it.</summary>
		static bool Send(Component c, string name, object argument)
		{
			int arity = argument == null ? 0 : 1;
			MethodInfo m = Method(c.GetType(), name, arity) ?? Method(c.GetType(), name, 1 - arity);
			if (m == null) return false;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { argument });
			} catch (TargetInvocationException e) {
				Fail(e.InnerException);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name, int arity)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name, arity), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (m.Name == name && m.GetParameters().Length == arity) found = m;
				}
			}
			return methods[(type, name, arity)] = found;
		}

		/// <summary>Brings the messages of an object and its children up to date with their state: Awake the first
		/// time an object is live, OnEnable and OnDisable as a behaviour's live and enabled state changes.</summary>
		internal static void Sync(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Sync(c);
			foreach (Transform child in go.transform) Sync(child.gameObject);
		}

		internal static void Sync(Component c)
		{
			bool live = c.gameObject.live && !c.destroyed;
			if (live && !c.awoken) {
				c.awoken = true;
				if (c is MonoBehaviour) Send(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b == null) return;
			bool on = live && b.enabledValue && b.awoken;
			if (on != b.enableSent) {
				b.enableSent = on;
				if (c is MonoBehaviour) Send(b, on ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); } catch (Exception e) { Fail(e); more = false; }
			if (!more) {
				c.routine = null;
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = frame;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		static void Destroy(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component) o;
				c.destroyed = true;
				Sync(c);
				c.gameObject.components.Remove(c);
				return;
			}
			go.destroyed = true;
			Sync(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
		}

		/// <summary>Instantiate: a copy of the object with its children and components. Public fields of scripts, and
		/// the whole state of the engine's own components, are copied; references into the copied hierarchy point at
		/// the copy. The root is named "Name(Clone)" and enters the scene at once.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> copied = new List<Component>();
			GameObject root = CloneTree(original, null, map, copied);
			root.name = original.name + "(Clone)";
			foreach (Component c in copied) CopyFields(c, (Component) map[c], map);
			Sync(root);
			return root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> copied)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) {
				go.transform.parentValue = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component) Activator.CreateInstance(c.GetType());
				copy.gameObjectValue = go;
				go.components.Add(copy);
				map[c] = copy;
				copied.Add(c);
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, go.transform, map, copied);
			return go;
		}

		static readonly HashSet<string> engineFields = new HashSet<string> { "gameObjectValue", "awoken", "enableSent", "started", "destroyed" };

		static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
		{
			Assembly engine = typeof(Engine).Assembly;
			for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType) {
				bool own = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || engineFields.Contains(f.Name) || !(own || f.IsPublic)) continue;
					f.SetValue(copy, Remap(f.GetValue(source), map));
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array array) {
				Array copy = (Array) array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is ICollection) return Activator.CreateInstance(value.GetType(), value);
			return value;
		}
	}
}
