// Stand-in for the Unity engine, not the engine itself: time, saved settings, input held by the host, and the
// maths types, with only the members that the game's scripts, the start and the tests use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Frames have a fixed length; timeScale scales deltaTime, time and timeSinceLevelLoad.
	public static class Time
	{
		public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad, fixedDeltaTime = 0.02f;
	}

	// Kept in memory; a missing key reads 0 or the given default.
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return saved.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}

	public enum KeyCode { Space, Mouse0 }

	// The host says what is held.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			// Only Space and Mouse0 are defined, so buttons 1 and 2 map to no key and read false,
			// where Unity reads the right or middle mouse button.
			return held.Contains(KeyCode.Mouse0 + button);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			// Only raises quitting; the host's loop stops through the handler Start subscribes,
			// where Unity's Quit also closes the player.
			quitting?.Invoke();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Writes to standard output, between the host's own command output, where Unity writes
			// to its log.
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		// Turns the direction from a toward b and moves its length from a's to b's.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float la = a.magnitude, lb = b.magnitude;
			double angle = la == 0 || lb == 0 ? 0 : Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1, 1));
			if (angle < 1e-5)
			{
				return Lerp(a, b, t);
			}
			var dir = (a * (float)(Math.Sin((1 - t) * angle) / la) + b * (float)(Math.Sin(t * angle) / lb)) * (float)(1 / Math.Sin(angle));
			return dir * (la + (lb - la) * t);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color gray => new Color(.5f, .5f, .5f);
		public static Color green => new Color(0, 1, 0);
		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public class HideInInspector : Attribute { }

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
