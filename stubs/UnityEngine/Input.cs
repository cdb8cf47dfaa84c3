// Stand-ins for the engine's Time, Input, Touch and Screen: the host sets the input and steps the time.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		/// <summary>Set by the host; the device's acceleration in g.</summary>
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static Vector3 mousePosition { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 960;
	}
}
