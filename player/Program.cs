// The start: plays Unity's part. It registers the scenes, loads build index 0 (the intro) and
// then takes the user's mouse and keyboard as commands, one a line, on standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The PlayerPrefs file: --prefs PATH, else the environment variable PLAYER_PREFS, else
	/// PlayerPrefs.txt in the working directory.
	/// </summary>
	public static int Main(string[] args)
	{
		string prefsPath = Environment.GetEnvironmentVariable("PLAYER_PREFS");
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--prefs" && i + 1 < args.Length) {
				prefsPath = args[++i];
			} else {
				Console.Error.WriteLine("usage: Player [--prefs PATH]");
				return 2;
			}
		}
		if (string.IsNullOrEmpty(prefsPath)) {
			prefsPath = "PlayerPrefs.txt";
		}

		Player.Echo = Console.WriteLine;
		Player.Boot(prefsPath);
		string line;
		while (!Player.HasQuit && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length > 0) {
				Console.WriteLine("> " + line.Trim());
			}
			Player.Execute(line);
		}
		// The end of the input closes the game as quit does.
		if (!Player.HasQuit) {
			Player.Execute("quit");
		}
		return 0;
	}
}

/// <summary>
/// The player's commands, to be driven from Main or in-process by tests. Each call returns the
/// lines the game printed meanwhile (Debug.Log, "load SCENE", "url ADDRESS") and what the command
/// itself reports.
/// </summary>
public static class Player
{
	/// <summary>
	/// Frames a drag takes to move from its object to its target.
	/// </summary>
	public const int DRAG_FRAMES = 10;

	/// <summary>
	/// Frames a swipe moves over.
	/// </summary>
	public const int SWIPE_FRAMES = 5;

	/// <summary>
	/// Receives each line as it comes (Main prints them; the tests collect them).
	/// </summary>
	public static Action<string> Echo;

	public static bool HasQuit { get; private set; }

	static StringBuilder output = new StringBuilder();
	static bool isRegistered;

	/// <summary>
	/// Starts the game as a fresh program would: a clean engine, the game's static fields as a new
	/// process has them, PlayerPrefs from prefsPath, the scenes registered, build index 0 loaded.
	/// </summary>
	public static string Boot(string prefsPath)
	{
		Engine.Reset();
		ResetGameStatics();
		HasQuit = false;
		output.Clear();
		Engine.Output = Print;
		Engine.PrefsPath = prefsPath;
		if (!isRegistered) {
			Scenes.Register();
			isRegistered = true;
		}
		Engine.LoadLevel(0);
		return Flush();
	}

	/// <summary>
	/// Runs one command line; see the README for the commands.
	/// </summary>
	public static string Execute(string commandLine)
	{
		string line = commandLine.Trim();
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) {
			return Flush();
		}
		string rest = line.Substring(words[0].Length).Trim();
		try {
			switch (words[0]) {
			case "wait":
				Engine.Run(Number(words, 1));
				break;
			case "click":
				Click(Object(rest));
				break;
			case "drag":
				if (words.Length < 4) {
					throw new ArgumentException("drag NAME X Y");
				}
				Drag(Object(string.Join(" ", words, 1, words.Length - 3)), Number(words, words.Length - 2), Number(words, words.Length - 1));
				break;
			case "swipe":
				Swipe(Number(words, 1));
				break;
			case "axis":
				if (words.Length < 3) {
					throw new ArgumentException("axis NAME VALUE");
				}
				Engine.SetAxis(string.Join(" ", words, 1, words.Length - 2), Number(words, words.Length - 1));
				break;
			case "type":
				// The text is all after "type ", spaces included.
				string typed = commandLine.TrimStart();
				Engine.Type(typed.Length > 5 ? typed.Substring(5) : "");
				break;
			case "show":
				Print(Show(Object(rest)));
				break;
			case "load":
				int buildIndex;
				if (int.TryParse(rest, out buildIndex)) {
					Engine.LoadLevel(buildIndex);
				} else {
					Engine.LoadLevel(rest);
				}
				break;
			case "screen":
				Screen.width = (int)Number(words, 1);
				Screen.height = (int)Number(words, 2);
				Screen.dpi = Number(words, 3);
				break;
			case "quit":
				PlayerPrefs.Save();
				HasQuit = true;
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
			}
		} catch (ArgumentException e) {
			Print("error: " + e.Message);
		}
		return Flush();
	}

	static void Print(string line)
	{
		output.AppendLine(line);
		if (Echo != null) {
			Echo(line);
		}
	}

	static string Flush()
	{
		string text = output.ToString();
		output.Clear();
		return text;
	}

	static float Number(string[] words, int index)
	{
		float value;
		if (index >= words.Length || !float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			throw new ArgumentException("a number is missing");
		}
		return value;
	}

	static GameObject Object(string name)
	{
		GameObject go = Engine.Find(name);
		if (go == null) {
			throw new ArgumentException("no object " + name);
		}
		return go;
	}

	/// <summary>
	/// Press over the object, a frame, release, a frame: the scripts' buttons act on the frame
	/// after the press, MouseHandler's on the release.
	/// </summary>
	static void Click(GameObject go)
	{
		Vector3 point = ScreenPoint(go);
		Engine.SetMouse(point, true);
		Engine.Step();
		Engine.SetMouse(point, false);
		Engine.Step();
	}

	/// <summary>
	/// Press on the object, two frames, then move over DRAG_FRAMES frames to the screen point of world
	/// (x, y) as the main camera sees it, release, a frame.
	/// </summary>
	static void Drag(GameObject go, float x, float y)
	{
		Vector3 start = ScreenPoint(go);
		Vector3 end = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		end.z = 0;
		Engine.SetMouse(start, true);
		Engine.Step();
		// Held a frame still on the object: the scripts pick what was pressed on the frame
		// after the press.
		Engine.Step();
		for (int i = 1; i <= DRAG_FRAMES; i++) {
			Engine.SetMouse(Vector3.Lerp(start, end, (float)i / DRAG_FRAMES), true);
			Engine.Step();
		}
		Engine.SetMouse(end, false);
		Engine.Step();
	}

	/// <summary>
	/// One finger from the middle of the screen, dy pixels up (down when negative): it touches
	/// (a frame), moves over SWIPE_FRAMES frames, lifts with the last step as its delta (a frame),
	/// and is gone.
	/// </summary>
	static void Swipe(float dy)
	{
		Vector2 position = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 step = new Vector2(0, dy / SWIPE_FRAMES);
		Engine.SetTouch(TouchPhase.Began, position, Vector2.zero);
		Engine.Step();
		for (int i = 0; i < SWIPE_FRAMES; i++) {
			position += step;
			Engine.SetTouch(TouchPhase.Moved, position, step);
			Engine.Step();
		}
		Engine.SetTouch(TouchPhase.Ended, position, step);
		Engine.Step();
		Engine.ClearTouch();
	}

	/// <summary>
	/// The object's screen point, through the camera its scripts pick with: a
	/// MouseEnabledMonoBehaviour2 its uiCamera; a MouseEnabledMonoBehaviour, and the inventory
	/// that DragAndDropper picks, the battle's UI camera (Camera.main outside the battle); a
	/// script with a camera of its own that camera; anything else Camera.main. When that camera
	/// does not see the object, the first camera that does.
	/// </summary>
	static Vector3 ScreenPoint(GameObject go)
	{
		Vector3 world = go.transform.position;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null) {
			world += box.center;
		}
		Camera camera = Camera.main;
		MouseEnabledMonoBehaviour2 button2 = go.GetComponent<MouseEnabledMonoBehaviour2>();
		if (button2 != null && button2.uiCamera != null) {
			camera = button2.uiCamera;
		} else if (go.GetComponent<MouseEnabledMonoBehaviour>() != null || Common.GetInventoryTowerType(go.name) != -1
			|| go.name == Common.INVENTORY_MENU_OPEN_BUTTON_NAME_PHONE || go.name == Common.INVENTORY_MENU_OPEN_BUTTON_NAME_TABLET) {
			if (Scene.GetScene() != null) {
				camera = Scene.GetScene().GetUICamera();
			}
		} else if (go.camera != null) {
			camera = go.camera;
		}
		if (camera == null || !Sees(camera, world)) {
			foreach (Camera other in Camera.allCameras) {
				if (Sees(other, world)) {
					camera = other;
					break;
				}
			}
		}
		if (camera == null) {
			throw new ArgumentException("no camera sees " + go.name);
		}
		Vector3 point = camera.WorldToScreenPoint(world);
		point.z = 0;
		return point;
	}

	static bool Sees(Camera camera, Vector3 world)
	{
		Vector3 eye = camera.transform.position;
		float halfHeight = camera.orthographicSize;
		float halfWidth = halfHeight * Screen.width / Screen.height;
		return Mathf.Abs(world.x - eye.x) <= halfWidth && Mathf.Abs(world.y - eye.y) <= halfHeight;
	}

	/// <summary>
	/// One line: active, collider, renderer, material and colour, text (and a GUIText's font),
	/// audio, position.
	/// </summary>
	static string Show(GameObject go)
	{
		StringBuilder line = new StringBuilder(go.name);
		line.Append(" active=").Append(go.activeInHierarchy ? "yes" : "no");
		if (go.collider != null) {
			line.Append(" collider=").Append(go.collider.enabled ? "on" : "off");
		}
		if (go.renderer != null) {
			line.Append(" renderer=").Append(go.renderer.enabled ? "on" : "off");
			Material material = go.renderer.material;
			if (material != null) {
				line.Append(" material=").Append(material.name);
				line.Append(" colour=").Append(material.color.ToString());
			}
		}
		TextMesh textMesh = go.GetComponent<TextMesh>();
		if (textMesh != null) {
			line.Append(" text=\"").Append(Escape(textMesh.text)).Append("\"");
		}
		if (go.guiText != null) {
			line.Append(" text=\"").Append(Escape(go.guiText.text)).Append("\"");
			if (go.guiText.font != null) {
				line.Append(" font=").Append(go.guiText.font.name);
			}
		}
		if (go.audio != null) {
			line.Append(" audio=").Append(go.audio.isPlaying ? "playing" : "stopped");
			if (go.audio.clip != null) {
				line.Append(" clip=").Append(go.audio.clip.name);
			}
		}
		Vector3 position = go.transform.position;
		line.Append(" position=(").Append(Format(position.x)).Append(", ").Append(Format(position.y)).Append(", ").Append(Format(position.z)).Append(")");
		return line.ToString();
	}

	static string Escape(string text)
	{
		return text == null ? "" : text.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"");
	}

	static string Format(float value)
	{
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Every static field of the game's classes with the value a new process gives it, taken at
	/// the first reset (the first Boot, or a test's set-up), before the game runs.
	/// </summary>
	static Dictionary<FieldInfo, object> initialStatics;

	/// <summary>
	/// Puts every static field of the game's classes back to its value in a new process (arrays
	/// and lists as fresh copies of it). The engine is not the game: it has Engine.Reset.
	/// </summary>
	public static void ResetGameStatics()
	{
		if (initialStatics == null) {
			initialStatics = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Game).Assembly.GetTypes()) {
				if (type.ContainsGenericParameters) {
					continue;
				}
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!field.IsLiteral && !field.IsInitOnly) {
						initialStatics[field] = Fresh(field.GetValue(null));
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> initial in initialStatics) {
			initial.Key.SetValue(null, Fresh(initial.Value));
		}
	}

	static object Fresh(object value)
	{
		if (value is Array || value is ArrayList) {
			return ((ICloneable)value).Clone();
		}
		return value;
	}
}
