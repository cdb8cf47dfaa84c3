// Stand-in for the engine's GameObject: components, tag, active state and the lookups by name and tag.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when a tag that is not
		/// defined is assigned.
		/// </summary>
		public string tag = "Untagged";
		internal bool activeSelfValue = true;
		internal bool asset;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform transformValue;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transformValue = new Transform();
			transformValue.gameObjectValue = this;
			components.Add(transformValue);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return transformValue; } }
		public bool activeSelf { get { return activeSelfValue; } }

		/// <summary>Active itself and under active parents.</summary>
		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>In the scene (not a prefab kept by Resources), active in the hierarchy and not destroyed.</summary>
		internal bool live
		{
			get { return !destroyed && activeInHierarchy && !transformValue.root.gameObject.asset; }
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			Engine.Sync(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObjectValue = this;
			components.Add(c);
			Engine.Sync(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(System.Type type)
		{
			foreach (Component c in components) {
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.live && o.name == name);
		}

		/// <summary>
		/// A tag with no match gives null here, even one never defined, unlike Unity, which throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.live && o.tag == tag);
		}
	}
}
