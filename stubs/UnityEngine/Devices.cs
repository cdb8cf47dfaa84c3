// Stand-ins for the engine's sound, particles, vibration, browser and console. There is no speaker, vibrator
// or browser here: each records what was asked of it in Engine, for the host to read.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float volumeValue = 1;

		/// <summary>Kept within 0..1, as the engine clamps it.</summary>
		public float volume
		{
			get { return volumeValue; }
			set { volumeValue = System.Math.Clamp(value, 0f, 1f); }
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.sounds.Add(clip); }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true;
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.vibrations++; }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Engine.urls.Add(url); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Resources
	{
		/// <summary>What the host registered under that path with Engine.Prefab, else null.</summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			return Engine.resources.TryGetValue(path, out prefab) && prefab ? prefab : null;
		}
	}
}
