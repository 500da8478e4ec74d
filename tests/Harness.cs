// Each test starts as a new process would: a clean engine, every static field of the game as it
// was before any test ran, its own PlayerPrefs file. A script exception, a failed load or a player
// command error fails the test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Harness : IDisposable
{
	static readonly Regex fault = new Regex(@"^(\w*Exception: |error: |Coroutine couldn't|Level '.*' couldn't)");

	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "td-test-" + Guid.NewGuid().ToString("N") + ".txt");
	protected readonly List<string> log = new List<string>();

	protected Harness() => Fresh();

	/// <summary>Engine reset, game statics restored, output collected, PlayerPrefs from the test's file.</summary>
	void Fresh()
	{
		Engine.Reset();
		Player.ResetGameStatics();
		Engine.Output = log.Add;
		Player.Echo = log.Add;
		Engine.PrefsPath = prefs;
	}

	/// <summary>Starts the program: the intro at build index 0.</summary>
	protected void Boot() => Player.Boot(prefs);

	/// <summary>From the intro to the menu.</summary>
	protected void BootToMenu()
	{
		Boot();
		Wait(11);
	}

	/// <summary>Quits the program (PlayerPrefs saved); the next Boot starts it again on the same file.</summary>
	protected void Quit()
	{
		Player.Execute("quit");
		Fresh();
	}

	protected void Restart()
	{
		Quit();
		Boot();
	}

	/// <summary>The program stops without quitting: PlayerPrefs not saved to the file.</summary>
	protected void Crash() => Fresh();

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Execute(command);
	}

	protected static void Wait(float seconds) => Engine.Run(seconds);

	/// <summary>Steps frames until the condition holds; fails after the given game time.</summary>
	protected static void RunUntil(Func<bool> condition, float seconds, string what)
	{
		for (int frame = 0; !condition(); frame++, Engine.Step())
			True(frame < seconds * 30, "timed out waiting for " + what);
	}

	protected static GameObject Find(string name) => Engine.Find(name);
	protected static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();
	protected static string Text(string name) => Get<TextMesh>(name).text;
	protected static string Material(string name) => Engine.Find(name).renderer.material.name;
	protected static bool Shown(string name) => Engine.Find(name).renderer.enabled;
	protected static int Cash => ScoreBoard.GetBankBalance() + ScoreBoard.tempBankBalance;
	protected static string Loaded => Application.loadedLevelName;
	protected static Game TheGame => Get<Game>("Game");
	protected static GameState State => GameState.GetInstance();
	protected static Scene TheScene => global::Scene.GetScene();
	protected static Radar Radar => TheScene.GetRadar();
	protected static Tower[] Towers => Engine.Objects.Select(o => o.GetComponent<Tower>()).Where(t => t != null && t.isInBattleField).ToArray();
	protected static Enemy[] Enemies => Engine.Objects.Select(o => o.GetComponent<Enemy>()).Where(e => e != null).ToArray();
	protected static void Near(Vector3 expected, Vector3 actual) => True(expected == actual, expected + " != " + actual);

	/// <summary>PlayerPrefs as an earlier run left them.</summary>
	protected static void Save(params (string key, object value)[] entries)
	{
		foreach (var (key, value) in entries) {
			if (value is int i)
				PlayerPrefs.SetInt(key, i);
			else
				PlayerPrefs.SetString(key, (string)value);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// From the intro through the menus into the battle of a level already unlocked, a name saved;
	/// a fresh level 1 is started on its start window unless start is false.
	/// </summary>
	protected void ToBattle(int level = 1, string difficulty = "Easy", bool start = true)
	{
		Save(("UserName", "Ann"), ("UNLOCKED_LEVEL", level));
		BootToMenu();
		Do("click Play", "wait 0.1", "click Level" + level, "wait 0.1", "click " + difficulty, "wait 2.2");
		Equal(Common.MAIN_SCENE_NAME, Loaded);
		if (level == 1 && start)
			Do("click StartWindow");
	}

	/// <summary>A battle saved mid-level (as GameState saves it), then a restart and Resume.</summary>
	protected void SavedBattle(int level, int wave, int life, int cash, int difficulty = 1, params (string weapon, Vector3 at)[] towers)
	{
		Save(("UserName", "Ann"));
		BootToMenu();
		GameState state = State;
		(state.currentLevel, state.currentMapNumber, state.difficulty, state.waveCount, state.life, state.cash) = (level, level, difficulty, wave, life, cash);
		state.hasDataToResume = true;
		foreach (var (weapon, at) in towers)
			state.AddLocation(weapon, at);
		state.SaveState();
		Restart();
		Wait(11);
		Do("click Resume", "wait 2.2");
		Equal(Common.MAIN_SCENE_NAME, Loaded);
	}

	/// <summary>The world centre of a grid cell, at the towers' depth.</summary>
	protected static Vector3 Cell(int x, int y)
	{
		Vector2 c = new Radar().ConvertFromGenericToNative(new Vector2(x, y));
		return new Vector3(c.x, c.y, Radar.TOWER_Z_LOC);
	}

	/// <summary>Drags an inventory item onto cell (x, y); on a phone the finger is two rows below where the tower lands (DragAndDropper).</summary>
	protected static void Place(string item, int x, int y)
	{
		Vector3 finger = Cell(x, y - 2);
		Do(FormattableString.Invariant($"drag {item} {finger.x} {finger.y}"));
	}

	public void Dispose()
	{
		File.Delete(prefs);
		string[] faults = log.Where(l => fault.IsMatch(l)).ToArray();
		True(faults.Length == 0, string.Join("\n", faults));
	}
}
