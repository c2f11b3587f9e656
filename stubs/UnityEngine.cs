// Stand-in for the Unity engine: only the members LifeManager calls, so it builds and runs outside Unity.
// PlayerPrefs keeps its values in memory for the life of the process.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}
	}

	public static class Debug
	{
		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}
}
