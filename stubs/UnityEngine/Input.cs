// Stand-in for Unity's engine input, screen and time parts: Input (set by the host), Touch, KeyCode, Screen, SleepTimeout, Time.
namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Mouse0 = 323 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool down, held, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; } = true;
		/// <summary>
		/// The mouse stands in for a single touch: touchCount is 1 whenever the button went down,
		/// is held or came up this frame, and GetTouch ignores its index.
		/// </summary>
		public static int touchCount { get { return down || held || up ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			var phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : TouchPhase.Moved;
			return new Touch { position = mousePosition, phase = phase };
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && (held || down); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		// The host has no key command, so no key is ever pressed.
		public static bool GetKeyDown(KeyCode key) { return false; }
		internal static void EndFrame() { down = up = false; }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}
}
