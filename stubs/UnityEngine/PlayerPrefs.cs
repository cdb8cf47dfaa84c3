// Stand-in for the engine's PlayerPrefs: integers kept in memory; Save writes them to Engine.prefsPath.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(Engine.prefsPath)) {
						foreach (string line in File.ReadAllLines(Engine.prefsPath)) {
							string[] kv = line.Split('=');
							values[kv[0]] = int.Parse(kv[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(Engine.prefsPath, lines);
		}

		/// <summary>Forgets every key, in memory and in the file.</summary>
		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(Engine.prefsPath);
		}
	}
}
