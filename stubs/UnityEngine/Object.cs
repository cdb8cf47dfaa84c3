// Stand-in for the engine's UnityEngine.Object: a name, and a destroyed object that compares equal to null.
namespace UnityEngine
{
	public class Object
	{
		string nameValue;
		/// <summary>A component's name is its object's, as the engine's.</summary>
		public string name
		{
			get { return this is Component c ? c.gameObject.name : nameValue; }
			set { if (this is Component c) c.gameObject.name = value; else nameValue = value; }
		}
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>Clones a GameObject with its children and components; see Engine.Clone.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component) original).gameObject;
			GameObject clone = Engine.Clone(go);
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (o) Engine.destroyQueue.Add(o);
		}

		public override string ToString() { return name; }
	}
}
