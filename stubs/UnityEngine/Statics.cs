// Plain stand-in of the Unity engine: Time, Application, Screen, Debug, RenderSettings

namespace UnityEngine
{
	public class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; frameCount++; }
		internal static void Reset() { deltaTime = time = 0; frameCount = 0; timeScale = 1f; }
	}

	public class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static bool QuitRequested;

		public static string loadedLevelName { get { return Engine.LoadedLevel; } }
		public static void LoadLevel(string name) { Engine.levelRequest = name; }
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("url: " + url); }
		public static void Quit() { QuitRequested = true; Engine.Print("quit"); }

		internal static void Reset() { platform = RuntimePlatform.WindowsPlayer; QuitRequested = false; }
	}

	public class Screen
	{
		public static int width = 960, height = 640;
	}

	public class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode;
		public static Color fogColor, ambientLight;
		public static float fogDensity, fogStartDistance, fogEndDistance;
		public static Material skybox;
	}
}
