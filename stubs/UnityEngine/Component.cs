// Stand-ins for the engine's Component, Behaviour, MonoBehaviour, Collider and Renderer.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectValue;
		internal bool awoken;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public Collider collider { get { return gameObjectValue.collider; } }
		public Renderer renderer { get { return gameObjectValue.renderer; } }

		public T GetComponent<T>() where T : class { return gameObjectValue.GetComponent<T>(); }

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool enableSent;

		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; Engine.Sync(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the named method of this behaviour after the delay, even if it is disabled by then.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Resume(c);
			if (c.routine != null) Engine.coroutines.Add(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Physics is not simulated: the host sends the collision messages.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>Nothing is drawn: only the flag is kept.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
