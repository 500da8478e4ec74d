// Stand-in for UnityEngine.GUI, GUILayout, GUILayoutOption, GUISkin, GUISettings and GUIStyle: immediate-mode GUI calls
// that draw nothing; GUI.TextField returns its text plus what the player typed.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}

	public sealed class GUISettings
	{
		public Color cursorColor { get; set; } = Color.white;
		public float cursorFlashSpeed { get; set; } = -1f;
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUISettings settings { get; } = new GUISettings();
	}

	public sealed class GUIStyle
	{
		public int fontSize { get; set; }
	}

	public sealed class GUILayoutOption
	{
	}

	public class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();

		// Draws nothing; returns the scroll position kept within the content, as Unity does.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return new Vector2(Mathf.Clamp(scrollPosition.x, 0f, Mathf.Max(0f, viewRect.width - position.width)),
				Mathf.Clamp(scrollPosition.y, 0f, Mathf.Max(0f, viewRect.height - position.height)));
		}
		public static void EndScrollView() { }

		// The text plus the keyboard text the player typed (then used up), cut to maxLength.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			string result = (text ?? "") + Engine.typed;
			Engine.typed = "";
			return maxLength >= 0 && result.Length > maxLength ? result.Substring(0, maxLength) : result;
		}
	}

	public class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { }
	}
}
