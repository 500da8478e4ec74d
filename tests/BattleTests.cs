// The battle, reached from the intro through the menus.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class BattleTests : Harness
{
	/// <summary>
	/// Inventory item names for the basic gun, the basic canon and the slow tower. The tests call
	/// the slow tower the EMP and use these names both to press or drag the board items and to
	/// check their materials.
	/// </summary>
	static readonly string Gun = Common.INVENTORY_GUN_BASIC2_NAME, Canon = Common.INVENTORY_CANON_BASIC2_NAME, Emp = Common.INVENTORY_SLOW_TOWER_BASIC_NAME;
	static readonly string MenuButton = Common.INVENTORY_MENU_OPEN_BUTTON_NAME_PHONE;
	/// <summary>
	/// Panel prefixes the children of the upgrade and sell panel. GunTower is the scene name of a
	/// placed basic gun, and of the preview shown while one is dragged.
	/// </summary>
	const string Panel = "UpgradePanel(Clone)/", GunTower = "GunBasic2_prefab(Clone)";

	static Vector3 ScreenPoint(Camera camera, Vector3 world)
	{
		// WorldToScreenPoint puts the distance from the camera in z, so z is cleared and the point
		// keeps only the pixel x and y, as a mouse position does.
		Vector3 point = camera.WorldToScreenPoint(world);
		point.z = 0;
		return point;
	}

	/// <summary>
	/// Reads the colour of the range child of a placed or dragged basic gun, so it can only be used
	/// while such an object exists.
	/// </summary>
	static Color RangeColour => Find(GunTower + "/Range").renderer.material.color;

	/// <summary>Level 1 on easy with its wave count set to two in GameDepot_Variables, played until it ends.</summary>
	void PlayShortLevel1(string until)
	{
		// start: false leaves the battle at its StartWindow, so the wave count is lowered before
		// the first wave is set up. Clicking StartWindow then begins play.
		ToBattle(1, start: false);
		GameDepot_Variables.instance.easy_WaveCount = 2;
		Do("click StartWindow");
		// Waits first for the level to leave STATUS_NEWGAME, by a win or a loss, and then for the
		// scene named by until to load.
		RunUntil(() => TheGame.levelStatus != Common.STATUS_NEWGAME, 90, "the end of level 1");
		RunUntil(() => Loaded == until, 6, until);
	}

	[Fact]
	public void SetupWaitsForLevel1AndPreparesMapDifficultyAndWaves()
	{
		ToBattle(1, start: false);
		Wait(2);
		True(Shown("StartWindow"));
		False(Shown("Text_Life"));
		// Before StartWindow is clicked none of the battle is up: there is no HUD life text and no
		// TheScene.
		Null(TheScene);
		Do("click StartWindow", "wait 1");
		Null(Find("StartWindow"));
		// The HUD starts from easy level 1's values: 10 lives, wave 1 of 30 and 1600 cash.
		Equal(("10", "1/30", "1600"), (Text("Text_Life"), Text("Text_Wave"), Text("Text_Cash")));
		Equal(("field1", "field1_topLayer"), (Material("BattleField_prefab"), Material("BattleField_topLayer")));
		False(Shown(Common.FIELD_GRID));
		Equal(3, Find("BurningThingsManager").transform.childCount);
		// Cell(4, 2) is blocked by the map itself, with no tower placed. The best path runs from
		// generic cell (0, 6) to (19, 8).
		True(Radar.IsNonWalkable(Cell(4, 2)));
		Vector2[] path = Radar.GetBestPath();
		Equal((new Vector2(0, 6), new Vector2(19, 8)), (Radar.ConvertFromNativeToGeneric(path[0]), Radar.ConvertFromNativeToGeneric(path.Last())));
		Equal((24, 316), (EnemyDepot.STRENGTH_HUMMER_BLUE, EnemyDepot.STRENGTH_TRUCK1));
		Equal((1, 1, Common.DIFFICULTY_EASY), (State.currentLevel, State.currentMapNumber, State.difficulty));
		True(Find("Timer").activeSelf);
		// The countdown shows 14 at once. No enemy is out after 13.5, and by 14.5 the timer is
		// hidden and the first enemy, a TYPE6 of strength 18, is out.
		Equal("14", Text("Timer"));
		Wait(13.5f);
		Empty(Enemies);
		Wait(1);
		False(Find("Timer").activeSelf);
		True(Get<WaveController>("WaveController").HasMoreWaves());
		Equal(Enemy.TYPE6, Enemies.Single().type);
		Equal(18, Enemies.Single().strength);
	}

	[Fact]
	public void WavesSpawnWalkTheBestPathCostLivesAndFollowEachOther()
	{
		ToBattle(1);
		// 15.1 is just past the countdown, so exactly one enemy is on the field.
		Wait(15.1f);
		Enemy first = Enemies.Single();
		HashSet<Vector2> route = new HashSet<Vector2>(Radar.GetBestPath().Select(p => Radar.ConvertFromNativeToGeneric(p)));
		float x = first.transform.position.x;
		Wait(3);
		// In 3 the jeep moved more than 3 units right, and it still lies on a cell of the best
		// path.
		True(first.transform.position.x > x + 3);
		Contains(Radar.ConvertFromNativeToGeneric(first.transform.position), route);
		int size = Get<WaveController>("WaveController").noOfEnemies;
		InRange(size, 3, 4);
		// Every jeep walks out at the right edge: a life each, committed when the wave ends.
		RunUntil(() => ScoreBoard.tempLife > 0, 20, "an escape");
		// tempLife counts escapes in the running wave. One frame later the HUD shows 10 minus
		// them, while GetLife stays 10 until the wave ends.
		Engine.Step();
		Equal((10 - ScoreBoard.tempLife).ToString(), Text("Text_Life"));
		Equal(10, ScoreBoard.GetLife());
		RunUntil(() => ScoreBoard.GetWaveCount() == 1, 20, "the end of wave 1");
		// At the wave's end the escapes are taken from the life, so 3 jeeps leave 7. tempLife
		// returns to 0, and GameState holds the same life and a wave count of 1.
		Equal((10 - size, 0), (ScoreBoard.GetLife(), ScoreBoard.tempLife));
		Equal((10 - size, 1), (State.life, State.waveCount));
		Wait(0.1f);
		Equal("2/30", Text("Text_Wave"));
		// The next wave appears between 3.6 and 4.2 after the wave text changes.
		Wait(3.5f);
		Empty(Enemies);
		Wait(0.6f);
		NotEmpty(Enemies);
		// Play starts another wave at once, and hides: twice a wave's enemies come.
		Do("click PlayButton", "wait 0.1");
		False(Shown("PlayButton"));
		False(TheScene.IsClearForNextWave());
		HashSet<Enemy> seen = new HashSet<Enemy>();
		// Each of the 240 frames adds the enemies alive then, so the set counts every enemy seen.
		// Six is two waves of at least 3.
		for (int i = 0; i < 240; i++, Engine.Step())
			seen.UnionWith(Enemies);
		True(seen.Count >= 6, seen.Count + " enemies");

		// A saved battle at the last wave of easy, where both wave sets bring aircraft: the alert
		// blinks, and aircraft fly straight along their row.
		Quit();
		// A wave count of 29 is the 30th and last wave of easy, because the HUD shows the count
		// plus one, as in ResumeReopensTheSavedBattle.
		SavedBattle(1, 29, 20, 1600);
		Wait(15.1f);
		GameObject alert = Find("AirAttackPopUp");
		HashSet<bool> states = new HashSet<bool>();
		// Sampling activeSelf over 80 frames catches both on and off, so the alert blinks. One
		// second later it stays off.
		for (int i = 0; i < 80; i++, Engine.Step())
			states.Add(alert.activeSelf);
		Equal(2, states.Count);
		Wait(1);
		False(alert.activeSelf);
		RunUntil(() => Enemies.Any(e => e.medium == Common.MEDIUM_AIR && e.transform.position.x > -12), 40, "an aircraft");
		Enemy plane = Enemies.First(e => e.medium == Common.MEDIUM_AIR);
		Vector3 from = plane.transform.position;
		Wait(1);
		Equal(from.y, plane.transform.position.y);
		// Over 1, the aircraft keeps its y and moves about 4 to the right, compared to one decimal
		// place.
		Equal(from.x + 4, plane.transform.position.x, 1);
	}

	[Fact]
	public void DragBuysAndPlacesATowerOnlyWhereItLeavesARoute()
	{
		ToBattle(1);
		Wait(1);
		GameObject item = Find(Gun);
		Vector3 board = Find("Inventory_phone").transform.position;
		Camera ui = TheScene.GetUICamera();
		// While dragging: the grid shows, the board slides away, the range is green on a free
		// cell and red on a house or on the entry.
		Engine.SetMouse(ScreenPoint(ui, item.transform.position), true);
		Engine.Step();
		Engine.Step();
		Engine.SetMouse(ScreenPoint(Camera.main, Cell(3, 5)), true);
		Wait(0.2f);
		True(Shown(Common.FIELD_GRID));
		True(Find("Inventory_phone").transform.position.y < board.y - 5);
		Equal(Common.GetGreenColorForRange(), RangeColour);
		// With the pointer over Cell(3, 5), the dragged gun is shown at Cell(3, 7).
		Near(Cell(3, 7), Find(GunTower).transform.position);
		Engine.SetMouse(ScreenPoint(Camera.main, Cell(4, 0)), true);
		Wait(0.1f);
		Equal(Common.GetRedColorForRange(), RangeColour);
		Engine.SetMouse(ScreenPoint(Camera.main, Cell(0, 4)), true);
		Wait(0.1f);
		Equal(Common.GetRedColorForRange(), RangeColour);
		// Released on a red cell, nothing is bought: there is no tower, the board is back where it
		// was and the grid is hidden.
		Engine.SetMouse(ScreenPoint(Camera.main, Cell(0, 4)), false);
		Wait(0.1f);
		Empty(Towers);
		Null(Find(GunTower));
		Equal(board, Find("Inventory_phone").transform.position);
		False(Shown(Common.FIELD_GRID));

		// Dropped on a free cell: bought, the cell blocked, the route and GameState told.
		Place(Gun, 5, 6);
		Tower tower = Towers.Single();
		Equal(11, tower.type);
		Near(Cell(5, 6), tower.transform.position);
		// The basic gun costs 100: 1600 becomes 1500.
		Equal(1500, Cash);
		True(Radar.IsNonWalkable(Cell(5, 6)));
		DoesNotContain(new Vector2(5, 6), Radar.GetBestPath().Select(p => Radar.ConvertFromNativeToGeneric(p)));
		// The cell leaves the best path, and its position is queued in GameState's basic gun
		// addition list.
		Near(Cell(5, 6), State.gunBasicLocationTemporaryList_ForAdditions.Cast<Vector3>().Single());
		// On that tower, or off the field: cancelled.
		Place(Canon, 5, 6);
		Do("drag " + Canon + " 15 0");
		Single(Towers);
		Equal(1500, Cash);

		// The menu button slides the board out and back in.
		Do("click " + MenuButton, "wait 1.1");
		// After 1.1 the board is 40 lower, to three decimal places, and the button shows the open
		// skin. A second click brings the board back within 0.1.
		Equal(board.y - 40, Find("Inventory_phone").transform.position.y, 3);
		Equal("MenuOpenButton", Material(MenuButton));
		Do("click " + MenuButton, "wait 0.1");
		Equal(board, Find("Inventory_phone").transform.position);
		Equal("MenuCloseButton", Material(MenuButton));
	}

	[Fact]
	public void TowersShootEnemiesInRangeAndKillsPay()
	{
		ToBattle(1);
		// An EMP by the entry drops shields; a gun further on shoots.
		Place(Emp, 1, 7);
		Place(Gun, 3, 7);
		// The EMP and the gun together spend all 1600, so the EMP costs 1500.
		Equal(0, Cash);
		// A gun bullet does 5, twice that with the shield down.
		Dictionary<Enemy, int> strength = new Dictionary<Enemy, int>();
		HashSet<(bool, int)> hits = new HashSet<(bool, int)>();
		// Each frame, every known enemy's strength is compared with the last frame's value. A loss
		// is recorded with the shield state seen after it.
		RunUntil(() => {
			foreach (Enemy e in Enemies) {
				if (strength.TryGetValue(e, out int before) && before != e.strength)
					hits.Add((e.isShieldDown, before - e.strength));
				strength[e] = e.strength;
			}
			return ScoreBoard.enemiesKilled > 0;
		}, 25, "a kill");
		Contains((true, 10), hits);
		DoesNotContain((true, 5), hits);
		// Each kill adds 20 to the cash shown, so 3 kills show 60, and leaves a coin and an
		// explosion behind. The bank balance matches once the wave ends.
		Equal(20 * ScoreBoard.enemiesKilled, Cash);
		NotNull(Find("CashBundle_prefab(Clone)"));
		NotNull(Find("BigExplosion_prefab(Clone)"));
		RunUntil(() => ScoreBoard.GetWaveCount() == 1, 25, "the end of wave 1");
		Equal(20 * ScoreBoard.enemiesKilled, ScoreBoard.GetBankBalance());
		// The EMP shoots at its 3 s reload, not at every queued enemy each frame: its pool never
		// needed more than two bullets.
		InRange(Engine.Objects.Count(o => o.GetComponent<Bullet>() is Bullet b && b.type == Tower.TYPE26), 1, 2);
	}

	[Fact]
	public void SelectUpgradeAndSellATower()
	{
		ToBattle(1);
		Place(Gun, 3, 7);
		// Clicking the placed gun shows its range with a sell plate and two upgrade plates.
		Do("click " + GunTower);
		True(Shown(GunTower + "/Range") && Shown(GunTower + "/Range/SellPlate"));
		True(Shown(GunTower + "/Range/UpgradePlate1") && Shown(GunTower + "/Range/UpgradePlate2"));
		Do("click " + GunTower + "/Range/UpgradePlate1", "wait 0.1");
		// Two upgrades: the medium gun affordable, the flame thrower crossed out.
		Equal(("$500", "POWER  " + TowerDepot.GetStrength(12), "$15000"), (Text(Panel + "Amount1"), Text(Panel + "Power1"), Text(Panel + "Amount2")));
		Equal(TowerDepot.GetDisplayName(14), Text(Panel + "Title2"));
		False(Shown(Panel + "CrossBar1"));
		True(Shown(Panel + "CrossBar2"));
		// The crossed-out one does nothing; the other replaces the tower.
		Do("click " + Panel + "Button2", "wait 0.1");
		// Button2 sits under the crossed-out upgrade, so the tower stays type 11.
		Equal(11, Towers.Single().type);
		Do("click " + Panel + "Button1", "wait 0.1");
		Null(Find("UpgradePanel(Clone)"));
		Tower medium = Towers.Single();
		Equal(12, medium.type);
		Near(Cell(3, 7), medium.transform.position);
		// The 1500 left after the basic gun, less 500 for the medium gun, leaves 1000. The new
		// tower takes the same cell, and GameState moves its position from the basic list to the
		// medium list.
		Equal(1000, Cash);
		Near(Cell(3, 7), State.gunMediumLocationTemporaryList_ForAdditions.Cast<Vector3>().Single());
		Empty(State.gunBasicLocationTemporaryList_ForAdditions);

		// Sold for 60 % of its price; the cell is free again.
		string medGun = "GunMedium_prefab(Clone)";
		Do("click " + medGun, "click " + medGun + "/Range/SellPlate", "wait 0.1");
		Equal(("SELL", "$300"), (Text(Panel + "Title1"), Text(Panel + "Amount1")));
		Do("click " + Panel + "Button1", "wait 0.1");
		Empty(Towers);
		// The 1000 plus the 300 refund gives 1300, and the cell is walkable again.
		Equal(1300, Cash);
		False(Radar.IsNonWalkable(Cell(3, 7)));
		Empty(State.gunMediumLocationTemporaryList_ForAdditions);
	}

	[Fact]
	public void HudCountsCashAndGreysOutUnaffordableTowers()
	{
		ToBattle(1);
		Wait(1);
		string[] items = { Gun, Canon, Common.INVENTORY_MISSILE_LAUNCHER_BASIC_NAME, Emp };
		// With 1600 to spend, all four items use their enabled materials.
		Equal(new[] { "GunBasic2Enabled", "CanonBasic2Enabled", "MissileLauncherEnabled", "SlowTowerEnabled" }, items.Select(Material));
		Place(Emp, 3, 7);
		Wait(0.1f);
		NotNull(Find("CashCounter_prefab(Clone)"));
		// A CashCounter counts the cash down. 0.1 after paying 1500, the shown value lies strictly
		// between 100 and 1600; one second later it is exactly 100 and the counter is gone.
		int shown = int.Parse(Text("Text_Cash"));
		InRange(shown, 101, 1599);
		Wait(1);
		Equal("100", Text("Text_Cash"));
		Null(Find("CashCounter_prefab(Clone)"));
		// With 100 left, only the basic gun, which costs 100, stays enabled.
		Equal(new[] { "GunBasic2Enabled", "CanonBasic2Disabled", "MissileLauncherDisabled", "SlowTowerDisabled" }, items.Select(Material));
		Equal(("10", "1/30"), (Text("Text_Life"), Text("Text_Wave")));
	}

	[Fact]
	public void PauseOptionsAndFastForward()
	{
		ToBattle(1);
		// 16 is past the countdown, so a jeep is on the field.
		Wait(16);
		Enemy jeep = Enemies.First();
		Do("click PauseButton");
		True(PauseButton.IsPaused);
		Equal("PlayButtonSkin", Material("PauseButton"));
		Vector3 at = jeep.transform.position;
		Wait(1);
		Equal(at, jeep.transform.position);
		Do("click PauseButton", "wait 0.5");
		False(PauseButton.IsPaused);
		NotEqual(at, jeep.transform.position);

		Do("click OptionsButton", "wait 0.1");
		True(PauseButton.IsPaused);
		NotNull(OptionsOpener.optionsScreenInstance);
		Do("click OptionsLayout(Clone)/Resume", "wait 0.1");
		False(PauseButton.IsPaused);
		Null(Find("OptionsLayout(Clone)"));

		Do("click FastForwardButton");
		// Fast forward sets the enemy factor to 2 and halves both the tower fire interval factor
		// and the wave controller's factor.
		Equal((2f, 0.5f, 0.5f), (Enemy.fastForwardFactor, Tower.fire_interval_factor, WaveController.fastForwardFactor));
		bool blinked = false;
		// Within 20 frames the button is hidden at least once, so it blinks while fast forward is
		// on.
		for (int i = 0; i < 20; i++) {
			Engine.Step();
			blinked |= !Shown("FastForwardButton");
		}
		True(blinked);
		Do("click FastForwardButton", "wait 0.1");
		Equal((1f, 1f, 1f), (Enemy.fastForwardFactor, Tower.fire_interval_factor, WaveController.fastForwardFactor));
		True(Shown("FastForwardButton"));

		// Left in fast forward: the next battle starts at normal speed, its bullets too.
		Do("click FastForwardButton", "click OptionsButton", "wait 0.1", "click OptionsLayout(Clone)/MainMenu", "wait 0.1");
		Equal(Common.MENU_SCENE, Loaded);
		Do("click Play", "wait 0.1", "click Level1", "wait 0.1", "click Easy", "wait 2.2", "click StartWindow");
		Equal((1f, 1f, 1f), (Enemy.fastForwardFactor, Tower.fire_interval_factor, WaveController.fastForwardFactor));
		// Bullet keeps its own private static factor, read here by reflection, and it too is back
		// to 1.
		Equal(1f, typeof(Bullet).GetField("fastForwardFactor2x", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
	}

	[Fact]
	public void LosingTheLastLifeFailsAndTheLastWaveWins()
	{
		// A saved battle with one life: the first escape fails the level.
		SavedBattle(1, 0, 1, 1600);
		RunUntil(() => TheGame.levelStatus == Common.STATUS_FAILURE, 30, "the loss");
		// The loss clears the resume flag both in GameState and in PlayerPrefs.
		False(State.hasDataToResume);
		Equal(0, PlayerPrefs.GetInt("HASDATATORESUME"));
		Wait(2.1f);
		// After 2.1 the dark background and the failed popup show. By 4.1 the popup has slid to a
		// y near 0 while the battle scene is still loaded, and by 5.1 the level end scene is up,
		// with level 1 still the highest unlocked.
		True(Shown("BlackBG") && Find("MissionFailedPopUp").activeSelf);
		Wait(2);
		InRange(Find("MissionFailedPopUp").transform.position.y, -0.5f, 0.5f);
		Equal(Common.MAIN_SCENE_NAME, Loaded);
		Wait(1);
		Equal(Common.LEVEL_END_SCENE, Loaded);
		Equal(1, TheGame.unlockedLevel);

		// Two waves: the final-wave alert before the second, the win after it.
		Quit();
		ToBattle(1, start: false);
		GameDepot_Variables.instance.easy_WaveCount = 2;
		Do("click StartWindow");
		RunUntil(() => ScoreBoard.GetWaveCount() == 1, 40, "the end of wave 1");
		Wait(1.1f);
		// With two waves, the final-wave popup is up 1.1 after wave 1 ends.
		True(Shown("FinalWavePopUp"));
		RunUntil(() => TheGame.levelStatus == Common.STATUS_SUCCESS, 40, "the win");
		// The win unlocks level 2 in Game and in PlayerPrefs, and clears the resume flag.
		Equal((2, 2), (TheGame.unlockedLevel, PlayerPrefs.GetInt("UNLOCKED_LEVEL")));
		Equal(0, PlayerPrefs.GetInt("HASDATATORESUME"));
		Wait(2.1f);
		// The officer popup shows at 2.1, its speech bubble 1.5 later, and the level end scene 1.5
		// after that.
		True(Shown("BlackBG") && Find("OfficerPopUp").activeSelf);
		Wait(1.5f);
		True(Find("OfficerPopUp/SpeechBubble").activeSelf);
		Wait(1.5f);
		Equal(Common.LEVEL_END_SCENE, Loaded);
	}

	[Fact]
	public void ScoreScreenCountsUpDropsMedalsAndKeepsTheBest()
	{
		PlayShortLevel1(Common.LEVEL_END_SCENE);
		int life = ScoreBoard.GetLife(), cash = ScoreBoard.GetBankBalance();
		// Read once the end scene is loaded: the non-redeemable balance is 0 and the balance is
		// the starting 1600.
		Equal((0, 1600), (ScoreBoard.GetBankBalanceNonRedeemable(), cash));
		// No kills: 10000 win points, a tenth of them a life, three times the cash on easy.
		int win = 10000, lifeBonus = 1000 * life + 10000, cashBonus = 3 * cash + 10000, total = win + lifeBonus + cashBonus;
		// 8 or more lives give 3 medals, 5 to 7 give 2, and fewer give 1.
		int stars = life >= 8 ? 3 : life >= 5 ? 2 : 1;
		Wait(0.2f);
		Equal(Common.MISSION_SUCCESS, Text("MissionStatus"));
		// 0.2 in, the win points are still counting up, strictly between 0 and 10000.
		InRange(int.Parse(Text("Text_WinPoints/valueText")), 1, win - 1);
		RunUntil(() => Shown("BestScoreLabel"), 20, "the best score label");
		Equal(new[] { win, lifeBonus, cashBonus, total }.Select(v => v.ToString()),
			new[] { "Text_WinPoints", "Text_LifeBonus", "Text_CashBonus", "Text_TotalPoints" }.Select(t => Text(t + "/valueText")));
		// A medal counts as dropped when its y is below 0, and exactly the first stars of them
		// are.
		Equal(new[] { 1 <= stars, 2 <= stars, 3 <= stars }, new[] { 1, 2, 3 }.Select(m => Find("Medal" + m).transform.position.y < 0));
		Equal((total, stars), (PlayerPrefs.GetInt("ScoreEarnedOfLevel_1"), PlayerPrefs.GetInt("MedalsEarnedOfLevel_1")));
	}

	[Fact]
	public void NextOpensTheNextMissionAndRestartReplays()
	{
		// After a loss the next level stays locked; Restart replays the battle.
		SavedBattle(1, 0, 1, 1600);
		RunUntil(() => Loaded == Common.LEVEL_END_SCENE, 40, "the end scene");
		Wait(0.1f);
		// After the loss, Next takes no clicks. Restart replays level 1 from its StartWindow with
		// the full 10 lives, not the saved 1.
		False(Find("Next").collider.enabled);
		Do("click Restart", "wait 0.1");
		Equal(Common.MAIN_SCENE_NAME, Loaded);
		True(Shown("StartWindow"));
		Equal(10, ScoreBoard.GetLife());

		// After a win it opens the next level's mission screen.
		Quit();
		PlayShortLevel1(Common.LEVEL_END_SCENE);
		Wait(0.1f);
		// After a win, Next takes clicks and opens level 2's mission screen.
		True(Find("Next").collider.enabled);
		Do("click Next", "wait 0.1");
		Equal(Common.LEVEL_MISSION_NAME, Loaded);
		Equal(2, TheGame.selectedLevel);
	}

	[Fact]
	public void TowersWavesLifeAndCashSurviveARestart()
	{
		ToBattle(1);
		Place(Gun, 3, 7);
		Place(Gun, 5, 4);
		Place(Canon, 8, 8);
		RunUntil(() => ScoreBoard.GetWaveCount() == 1, 40, "the end of wave 1");
		// In wave 2: one gun upgraded, the canon sold; committed when the wave ends.
		Do("click " + GunTower, "click " + GunTower + "/Range/UpgradePlate1", "wait 0.1", "click " + Panel + "Button1", "wait 0.1");
		Do("click CanonBasic2_prefab(Clone)", "click CanonBasic2_prefab(Clone)/Range/SellPlate", "wait 0.1", "click " + Panel + "Button1", "wait 0.1");
		// Towers are compared as type and position, sorted by type, so the check does not depend
		// on the order in which Towers lists them.
		var expected = Towers.Select(t => (t.type, t.transform.position)).OrderBy(t => t.type).ToArray();
		Equal(2, expected.Length);
		// Changes made in wave 2 are committed when it ends. The life and cash read then are what
		// the resume must restore.
		RunUntil(() => ScoreBoard.GetWaveCount() == 2, 40, "the end of wave 2");
		int life = ScoreBoard.GetLife(), cash = ScoreBoard.GetBankBalance();

		Restart();
		// 11 covers the intro, which MenuTests times at under 10.8, so the menu is reached. Resume
		// then needs 2.2 to load the battle.
		Wait(11);
		Do("click Resume", "wait 2.2", "wait 1");
		Equal(expected, Towers.Select(t => (t.type, t.transform.position)).OrderBy(t => t.type));
		// Wave count 2 shows as 3/30, and the restored towers block their cells again.
		Equal((2, life, cash), (ScoreBoard.GetWaveCount(), ScoreBoard.GetLife(), ScoreBoard.GetBankBalance()));
		Equal(("3/30", life.ToString(), cash.ToString()), (Text("Text_Wave"), Text("Text_Life"), Text("Text_Cash")));
		True(expected.All(t => Radar.IsNonWalkable(t.position)));
	}

	[Fact]
	public void CoinOfAKillPaysWhenTappedElseBlinksAndExpires()
	{
		ToBattle(1);
		Place(Gun, 3, 7);
		RunUntil(() => Find("CashBundle_prefab(Clone)") != null, 25, "a coin");
		CashBundle coin = Get<CashBundle>("CashBundle_prefab(Clone)");
		Equal("$20", coin.cashText);
		// Read before the tap: the tap itself adds the 20 and the kill.
		int cash = ScoreBoard.tempBankBalance, kills = ScoreBoard.enemiesKilled;
		Vector3 counter = Find("CoinFinalPosition").transform.position;
		float away = (coin.transform.position - counter).magnitude;
		Do("click CashBundle_prefab(Clone)");
		Equal((cash + 20, kills + 1), (ScoreBoard.tempBankBalance, ScoreBoard.enemiesKilled));
		Equal("$20", Text("PriceDisplay_prefab(Clone)"));
		Vector3 price = Find("PriceDisplay_prefab(Clone)").transform.position;
		// A tap on the flying coin pays nothing more.
		Engine.SetMouse(ScreenPoint(Camera.main, coin.transform.position), true);
		Engine.Step();
		Engine.SetMouse(ScreenPoint(Camera.main, coin.transform.position), false);
		Engine.Step();
		Equal((cash + 20, kills + 1), (ScoreBoard.tempBankBalance, ScoreBoard.enemiesKilled));
		Wait(0.2f);
		True(Find("PriceDisplay_prefab(Clone)").transform.position.y > price.y);
		// 0.2 after the tap the coin has covered more than half the way to CoinFinalPosition, and
		// by 0.4 it is destroyed. coin == null uses UnityEngine.Object's overloaded equality,
		// which is true for a destroyed object, where Assert.Null would still see a live
		// reference.
		True((coin.transform.position - counter).magnitude < away / 2);
		Wait(0.2f);
		True(coin == null);
		Wait(2);
		Null(Find("PriceDisplay_prefab(Clone)"));

		RunUntil(() => Find("CashBundle_prefab(Clone)") != null, 25, "another coin");
		coin = Get<CashBundle>("CashBundle_prefab(Clone)");
		// For an untapped coin: after 4.2 its face renderer turns off at least once in 10 frames,
		// and 2.6 later the coin is gone.
		Wait(4.2f);
		GameObject face = Find("CashBundle_prefab(Clone)/Coin");
		bool blinked = false;
		for (int i = 0; i < 10; i++, Engine.Step())
			blinked |= !face.renderer.enabled;
		True(blinked);
		Wait(2.6f);
		True(coin == null);
	}
}
