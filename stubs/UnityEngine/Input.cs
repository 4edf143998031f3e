// Stand-in for Unity's input, screen and time. The host (StandIn.Host, or whoever drives the frames)
// sets the touch, the mouse position and the accelerometer; the scripts read them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		internal static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		// The first finger stands for the left mouse button.
		public static bool GetMouseButtonDown(int button) => button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Began;
		public static bool GetMouseButton(int button) => button == 0 && touchCount > 0 && touches[0].phase != TouchPhase.Ended;

		// Host side: finger 0 in the given phase at screen pixel (x, y); the mouse follows it.
		public static void SetTouch(TouchPhase phase, float x, float y)
		{
			touches.Clear();
			touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
			mousePosition = new Vector3(x, y, 0);
		}

		// After a frame a new or moved finger stands still, and a lifted one is gone.
		internal static void EndFrame()
		{
			if (touchCount == 0) return;
			Touch t = touches[0];
			touches.Clear();
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) return;
			t.phase = TouchPhase.Stationary;
			touches.Add(t);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}
}
