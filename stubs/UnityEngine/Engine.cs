// Stand-in for the Unity engine's input, log, random numbers, time and maths, with only the
// members that the scripts use. See README.md.
using System;

namespace UnityEngine
{
	// Each key's value is its character, so that a host can map a typed key to it.
	public enum KeyCode
	{
		Alpha0 = '0', Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 'a', E = 'e', I = 'i', O = 'o', P = 'p', V = 'v'
	}

	public static class Input
	{
		internal static KeyCode[] released = new KeyCode[0];

		// True in the frame in which the key was released.
		public static bool GetKeyUp(KeyCode key)
		{
			return Array.IndexOf(released, key) >= 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// max is excluded; an empty range gives min.
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		// Both ends are included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)generator.NextDouble();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}
}
