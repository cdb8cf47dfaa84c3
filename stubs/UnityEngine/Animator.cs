// Stand-in for the engine's Animator: it keeps its parameters for the host to read; there are no clips to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>The state last asked for by Play.</summary>
		public string playing;

		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }

		/// <summary>A trigger stays set, as no transition consumes it; GetBool reads it.</summary>
		public void SetTrigger(string name) { bools[name] = true; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

		public void Play(string stateName) { playing = stateName; }
	}
}
