// Stand-in for UnityEngine.Input, Touch and TouchPhase: the mouse the player sets (button 0 with Unity's down/held/up frames); axes and one touch idle unless the player sets them.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public float deltaTime { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }

		public static float GetAxis(string axisName)
		{
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }
		public static Touch[] touches { get { return Engine.touch.HasValue ? new Touch[] { Engine.touch.Value } : new Touch[0]; } }
	}
}
