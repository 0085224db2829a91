// Stand-in for Unity's player services (UnityEngine): Time, Input, Screen, SystemInfo, Application, Debug and
// Resources. Time moves by a fixed step so runs repeat; Input is set by the host's commands; Resources reads the
// game's Resources/ folder and the host's prefab table, and hands back a blank placeholder for art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The unscaled length of one frame, in seconds.</summary>
		public static float frameStep = 0.02f;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		static float frameDelta;
		public static float deltaTime => Engine.inFixedUpdate ? fixedDeltaTime : frameDelta;
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad => time;
		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			frameCount++;
			frameDelta = frameStep * timeScale;
			time += frameDelta;
			realtimeSinceStartup += frameStep;
		}

		internal static void Away(float seconds) => realtimeSinceStartup += seconds;

		internal static void Reset()
		{
			timeScale = 1; frameDelta = 0; time = 0; realtimeSinceStartup = 0; frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode { None, Escape, Space, Return, M, A, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow, Menu }

	public static class Input
	{
		static readonly List<(Vector2 pos, int frames, int age)> held = new List<(Vector2, int, int)>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];

		public static Touch[] touches => current;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		/// <summary>A finger on the screen (Unity's screen coordinates, y up) for a number of frames.</summary>
		public static void Touch(Vector2 position, int frames) => held.Add((position, Math.Max(1, frames), 0));
		/// <summary>A key that is down during the next frame.</summary>
		public static void PressKey(KeyCode key) => pressed.Add(key);

		internal static void BeginFrame()
		{
			current = held.Select((h, i) => new Touch
			{
				fingerId = i,
				position = h.pos,
				tapCount = 1,
				phase = h.age == 0 ? TouchPhase.Began : h.frames == 1 ? TouchPhase.Ended : TouchPhase.Stationary
			}).ToArray();
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame()
		{
			for (int i = held.Count - 1; i >= 0; i--)
			{
				var h = held[i];
				if (h.frames <= 1) held.RemoveAt(i);
				else held[i] = (h.pos, h.frames - 1, h.age + 1);
			}
		}

		internal static void Reset()
		{
			held.Clear(); pressed.Clear(); down.Clear(); current = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>Fixed strings, so a save bound to them stays valid from run to run.</summary>
	public static class SystemInfo
	{
		public static string deviceModel = "StandIn Phone";
		public static string graphicsDeviceName = "StandIn GPU";
		public static string graphicsDeviceVendor = "StandIn";
		public static string deviceUniqueIdentifier = "standin-device-0001";
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer, LinuxPlayer }

	public static class Application
	{
		/// <summary>Where saves go; the host sets it (tests use a temporary folder).</summary>
		public static string persistentDataPath =
			Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "userdata");
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int loadedLevel => Engine.LoadedLevel;
		public static string loadedLevelName => Engine.LoadedLevelName;

		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		public static void LoadLevel(string name) => Engine.LoadLevel(name);
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation();
			Engine.LoadLevel(index, op);
			return op;
		}
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Engine.LoadLevel(name, op);
			return op;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Output("[quit]");
		}

		public static void OpenURL(string url) => Engine.Output("[open url] " + url);

		/// <summary>Writes a blank picture of the screen's size.</summary>
		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Png.Blank(Screen.width, Screen.height));
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
		public static void LogWarning(object message) => Engine.Log("warning: " + message);
		public static void LogError(object message) => Engine.Log("error: " + message);
		public static void LogException(Exception ex) => Engine.Fail(ex);
	}

	public static class Resources
	{
		/// <summary>The game's Resources/ folder, copied beside the program by the build.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		/// <summary>A text or data file as a TextAsset, a prefab from the host's table, else a blank placeholder.</summary>
		public static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
				if (type == typeof(TextAsset)) return null;
			}
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				var prefab = Engine.Prefab(path);
				if (prefab != null || type == typeof(GameObject)) return prefab;
			}
			Object blank =
				type.IsAssignableFrom(typeof(Texture2D)) ? new Texture2D(4, 4) :
				type == typeof(AudioClip) ? new AudioClip() :
				type == typeof(Material) ? new Material((Shader)null) : null;
			if (blank != null) blank.name = Path.GetFileName(path);
			return blank;
		}

		internal static string FindFile(string path)
		{
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			return Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
		}
	}
}
