// Stand-in for UnityEngine.Application, RuntimePlatform, Screen, Time, Random, Debug and Resources: the player's settings,
// game time, real time, the seeded random generator and log lines (sent to Engine.Output).
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		PS3 = 9,
		XBOX360 = 10,
		Android = 11,
		LinuxPlayer = 13
	}

	public sealed class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		// This stand-in plays the part of a phone build.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static bool isWebPlayer { get { return false; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.RequestLoad(() => Engine.LoadLevel(name)); }
		public static void LoadLevel(int index) { Engine.RequestLoad(() => Engine.LoadLevel(index)); }

		public static void OpenURL(string url) { Engine.Write("url " + url); }
	}

	public sealed class Screen
	{
		internal const int DefaultWidth = 1280;
		internal const int DefaultHeight = 720;
		internal const float DefaultDpi = 320f;

		public static int width { get; set; } = DefaultWidth;
		public static int height { get; set; } = DefaultHeight;
		public static float dpi { get; set; } = DefaultDpi;
	}

	public sealed class Time
	{
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
		public static float realtimeSinceStartup { get { return (float)System.Diagnostics.Stopwatch.GetElapsedTime(started).TotalSeconds; } }

		static readonly long started = System.Diagnostics.Stopwatch.GetTimestamp();
	}

	public sealed class Random
	{
		// A whole number from min up to but not including max (min when max <= min).
		public static int Range(int min, int max)
		{
			return max <= min ? min : Engine.random.Next(min, max);
		}
	}

	public sealed class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
	}

	public sealed class Resources
	{
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
