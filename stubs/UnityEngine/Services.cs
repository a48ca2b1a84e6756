// Stands in for the Unity engine: its clock, screen, log, input and level loading.
using System;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Every frame and physics step is a fixed 0.02 s, 50 steps a second.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		/// <summary>
		/// The keys held this frame, set by the host: a left, d right, space jump.
		/// </summary>
		public static string s_Keys = "";

		public static float GetAxisRaw(string axisName)
		{
			if(axisName != "Horizontal")
				return 0;
			return (s_Keys.Contains("d") ? 1 : 0) - (s_Keys.Contains("a") ? 1 : 0);
		}

		public static bool GetButton(string buttonName)
		{
			return buttonName == "Jump" && s_Keys.Contains(" ");
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static int levelCount = 1;

		/// <summary>
		/// Set by the host: builds the level with the given index into the new scene.
		/// </summary>
		public static Action<int> s_LevelLoader;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.EndScene();
			s_LevelLoader(index);
		}
	}
}
