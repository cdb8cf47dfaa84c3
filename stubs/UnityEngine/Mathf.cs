// Stand-ins for the engine's Mathf and Random.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sqrt(float f) { return (float) System.Math.Sqrt(f); }
		public static float Ceil(float f) { return (float) System.Math.Ceiling(f); }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		/// <summary>min included, max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>min and max included.</summary>
		public static float Range(float min, float max) { return min + (float) generator.NextDouble() * (max - min); }
	}
}
