// The game's rules, tested on its own classes, each expectation worked out from their code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using static PointSystem;

public class RuleTests : Harness
{
	class Events : EventListener
	{
		public readonly List<Event_EVRAREX> seen = new List<Event_EVRAREX>();
		public void EventOccurred(Event_EVRAREX e) { seen.Add(e); }
	}

	/// <summary>A SceneController as the battle has it, made the live scene as Scene.Initialize does.</summary>
	static Scene NewScene(Events events = null)
	{
		Scene scene = new GameObject("SceneController").AddComponent<Scene>();
		typeof(Scene).GetField("scene", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, scene);
		if (events != null)
			scene.GetEventNotifier().RegisterListener(events);
		return scene;
	}

	static void Call(object target, string method, params object[] args)
	{
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
	}

	/// <summary>The radar of a map as Scene sets it up: entry and exit rows, then the map's blocks.</summary>
	static Radar MapRadar(int map)
	{
		Scene scene = NewScene();
		Call(scene, "InitiateBestPathAlgorithm", map);
		Call(scene, "InitiateBlocksInScene", map);
		return scene.GetRadar();
	}

	/// <summary>GameDepot.InitializeLevel (internal), as Scene calls it for a level.</summary>
	static void InitializeLevel(int level, int difficulty)
	{
		typeof(GameDepot).GetMethod("InitializeLevel", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { level, difficulty });
	}

	static Vector2 Cell(Radar radar, float x, float y)
	{
		return radar.ConvertFromGenericToNative(new Vector2(x, y));
	}

	static Vector2[] AssertRoute(Radar radar, Vector2 from, Vector2 to)
	{
		Vector2[] path = radar.FindBestPath(false);
		NotNull(path);
		Vector2[] cells = path.Select(p => radar.ConvertFromNativeToGeneric(p)).ToArray();
		Equal(from, cells[0]);
		Equal(to, cells[cells.Length - 1]);
		for (int i = 0; i < cells.Length; i++) {
			False(radar.IsNonWalkableGeneric((int)cells[i].x, (int)cells[i].y), "blocked cell " + cells[i]);
			if (i == 0)
				continue;
			Vector2 a = cells[i - 1], b = cells[i];
			True(Mathf.Abs(a.x - b.x) <= 1 && Mathf.Abs(a.y - b.y) <= 1 && a != b, "jump " + a + " -> " + b);
			// A diagonal step never cuts the corner of a blocked cell.
			False(radar.IsNonWalkableGeneric((int)a.x, (int)b.y) || radar.IsNonWalkableGeneric((int)b.x, (int)a.y), "corner cut " + a + " -> " + b);
		}
		return cells;
	}

	[Fact]
	public void PathFindingGoesAroundEveryMapsObstacles()
	{
		// Entry and exit rows of each map (Scene.InitiateBestPathAlgorithm).
		int[,] rows = { { 6, 8 }, { 7, 4 }, { 12, 6 }, { 8, 8 }, { 8, 3 }, { 9, 9 }, { 11, 8 }, { 12, 2 }, { 8, 8 } };
		for (int map = 1; map <= 9; map++) {
			Radar radar = MapRadar(map);
			AssertRoute(radar, new Vector2(0, rows[map - 1, 0]), new Vector2(19, rows[map - 1, 1]));
		}
		// The river (map 7) is crossed only on its bridge, rows 7 and 8.
		Vector2[] river = AssertRoute(MapRadar(7), new Vector2(0, 11), new Vector2(19, 8));
		All(river.Where(c => c.x == 9 || c.x == 10), c => InRange(c.y, 7, 8));
	}

	[Fact]
	public void PathFindingRefusesCornerCutsAndTowersThatSealTheRoute()
	{
		// A wall at x 5 open only at row 7 and one at x 6 open only at row 8: the way through is a
		// diagonal past two blocked cells, which A* refuses.
		Scene scene = NewScene();
		Radar radar = scene.GetRadar();
		radar.startLoc = new Vector2(-13.2f, Cell(radar, 0, 7).y);
		radar.targetLoc = new Vector2(12.5f, Cell(radar, 19, 7).y);
		radar.Initialize(scene);
		for (int y = 0; y < AStarSetup.FIELD_HEIGHT; y++) {
			if (y != 7)
				radar.SetAsNonWalkableGeneric(new Vector2(5, y));
			if (y != 8)
				radar.SetAsNonWalkableGeneric(new Vector2(6, y));
		}
		Null(radar.FindBestPath(false));
		radar.TowerRemoved(Cell(radar, 6, 7));
		AssertRoute(radar, new Vector2(0, 7), new Vector2(19, 7));

		// The bridge of map 7 is two cells wide: one tower on it leaves a route, a second seals it.
		radar = MapRadar(7);
		False(radar.IsPartOfBestPath(Cell(radar, 9, 7)));
		radar.TowerAdded(Cell(radar, 9, 7));
		True(radar.IsPartOfBestPath(Cell(radar, 10, 8)));
		False(radar.IsNonWalkable(Cell(radar, 10, 8)));
		False(radar.IsPartOfBestPath(Cell(radar, 4, 4)));
		// The start cell is never built on.
		True(radar.IsPartOfBestPath(Cell(radar, 0, 11)));
		// Selling the tower opens the bridge again.
		radar.TowerRemoved(Cell(radar, 9, 7));
		False(radar.IsPartOfBestPath(Cell(radar, 10, 8)));
		// An enemy that has run Start but not Update still stands off the grid: no route, no throw.
		Null(radar.FindBestPath(new Vector2(Common.ENEMY_START_LOC.x, Common.ENEMY_START_LOC.y), true));

		// One AStar asked the same twice finds the route again.
		AStarSetup setup = new AStarSetup();
		setup.Initiate();
		Node[,] field = setup.GetBattleField();
		field[19, 7].isTargetNode = true;
		AStar aStar = new AStar { battleField = field };
		aStar.FindPath(field[0, 7], field[19, 7]);
		aStar.FindPath(field[0, 7], field[19, 7]);
		True(aStar.IsTargetFound());
	}

	[Fact]
	public void TowerPricesResaleAndAffordability()
	{
		NewScene();
		// Inventory towers and their upgrades.
		Equal(new[] { 100, 400, 1000, 1500, 500, 15000, 2000 },
			new[] { 11, 16, 21, 26, 12, 14, 27 }.Select(Accountant.GetTowerPrice));
		Equal(-1, Accountant.GetTowerPrice(7));
		// 60 % of the price; the top tiers also count the tiers below them (truncated).
		Equal(new[] { 60, 300, 1500, 27000, 14400, 60000, 3600, 0 },
			new[] { 11, 12, 13, 15, 18, 20, 28, 7 }.Select(Accountant.GetTowerPriceForSale));

		// Spendable cash is the bank plus the wave's pending cash.
		ScoreBoard.SetBankBalance(300);
		ScoreBoard.ModifyTemporaryBankBalance(100);
		True(Accountant.HasBalanceToPurchaseTower(16));
		False(Accountant.HasBalanceToPurchaseTower(21));
		False(Accountant.HasBalanceToPurchaseTower(7));
		Accountant.PurchaseTower(16);
		Equal((-300, 300), (ScoreBoard.tempBankBalance, ScoreBoard.GetBankBalance()));
		False(Accountant.HasBalanceToPurchaseTower(11));
		Accountant.SellTower(13);
		Equal(1200, ScoreBoard.tempBankBalance);
	}

	[Fact]
	public void AccountantPaysEachKillTwiceAndEscapesCostALife()
	{
		NewScene();
		ScoreBoard.SetLife(10);
		Accountant.EnemyDied(Enemy.TYPE2);
		Accountant.EnemyDied(Enemy.TYPE9);
		Accountant.EnemyDied(99);
		Equal((3, 900, 900), (ScoreBoard.enemiesKilled, ScoreBoard.tempBankBalance, ScoreBoard.tempBankBalanceNonRedeemable));
		Accountant.EnemyEscaped(Enemy.TYPE2);
		Equal((9, 900), (ScoreBoard.GetLife(), ScoreBoard.tempBankBalance));
	}

	[Fact]
	public void PointSystemScoresAndStars()
	{
		NewScene();
		string won = Common.STATUS_SUCCESS, lost = Common.STATUS_FAILURE;
		int easy = Common.DIFFICULTY_EASY, medium = Common.DIFFICULTY_MEDIUM, hard = Common.DIFFICULTY_HARD;
		ScoreBoard.SetBankBalanceNonRedeemable(4010);
		Equal((10200, 200, 0), (GetVictoryPoints(1, easy, won), GetVictoryPoints(1, easy, lost), GetVictoryPoints(1, easy, Common.STATUS_NEWGAME)));
		Equal((10300, 10450, 10600, 0), (GetCashBonus(100, easy, won), GetCashBonus(100, medium, won), GetCashBonus(100, hard, won), GetCashBonus(100, hard, lost)));
		Equal((15100, 0), (GetLifeBonus(5, easy, won, 10200), GetLifeBonus(5, easy, lost, 10200)));
		Equal((35750, 200), (GetTotalPoints(10200, 10450, 15100, won), GetTotalPoints(200, 0, 0, lost)));
		// Stars: 80 % of the lives or more 3, 50 % or more 2, any life 1; none on a loss.
		Equal(new[] { 3, 2, 2, 1, 1, 0 }, new[] { 8, 7, 5, 4, 1, 0 }.Select(l => GetStarRating(l, 10, won)));
		Equal(0, GetStarRating(10, 10, lost));
	}

	[Fact]
	public void ScoreBoardAnnouncesEveryCommittedChange()
	{
		Events events = new Events();
		NewScene(events);
		new GameObject("GameDepot_Variables").AddComponent<GameDepot_Variables>();
		GameDepot.Set_Life_WaveCount_BankBalance(Common.DIFFICULTY_MEDIUM);
		PauseButton.IsPaused = true;
		FastForwardButton.isFastForwardInProgress = true;
		Enemy.fastForwardFactor = 2;
		ScoreBoard.tempBankBalance = 5;
		ScoreBoard.tempBankBalanceNonRedeemable = 400;
		ScoreBoard.Reset();
		Equal(new[] { (9, 1200), (11, 0), (7, 0), (8, 15) },
			events.seen.Select(e => (e.type, e.type == 7 ? e.wave : e.type == 8 ? e.life : e.cash)));
		// Kill money still pending from the last battle does not reach the next one.
		Equal((50, 15, 0, 0), (WaveDesigner.MAX_WAVE_COUNT, ScoreBoard.GetLife(), ScoreBoard.tempBankBalance, ScoreBoard.tempBankBalanceNonRedeemable));
		False(PauseButton.IsPaused || FastForwardButton.isFastForwardInProgress);
		Equal(1f, Enemy.fastForwardFactor);

		events.seen.Clear();
		ScoreBoard.ModifyTemporaryBankBalance(70);
		ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(70);
		ScoreBoard.tempLife++;
		Empty(events.seen);
		ScoreBoard.IncrementEnemiesEscaped();
		ScoreBoard.ModifyBankBalance(50);
		ScoreBoard.IncrementWaveCount();
		Equal(new[] { (8, 14), (9, 1250), (7, 1) },
			events.seen.Select(e => (e.type, e.type == 7 ? e.wave : e.type == 8 ? e.life : e.cash)));
	}

	[Fact]
	public void EnemyStrengthsFollowLevelDifficultyAndTheLastWave()
	{
		InitializeLevel(1, Common.DIFFICULTY_EASY);
		Equal(0.3f, EnemyDepot.difficulty_factor);
		Equal((18, 40, 24, 316, 60), (EnemyDepot.STRENGTH_JEEP, EnemyDepot.STRENGTH_HUMMER_CREAM,
			EnemyDepot.STRENGTH_HUMMER_BLUE, EnemyDepot.STRENGTH_TRUCK1, EnemyDepot.STRENGTH_AIRCRAFT_BROWN));
		// Level 9 raises the floor: hard starts at 0.6.
		InitializeLevel(9, Common.DIFFICULTY_HARD);
		Equal(154363, EnemyDepot.STRENGTH_TANK_BROWN);
		EnemyDepot.AdjustEnemyStrength();
		Equal(154363, EnemyDepot.STRENGTH_TANK_BROWN);

		// Scene adapts the factor after each wave (easy, level 1: 0.1 to 0.4, 30 waves, 10 lives).
		Scene scene = NewScene();
		WaveDesigner.MAX_WAVE_COUNT = 30;
		ScoreBoard.MAX_ALLOWED_ENEMIES_TO_ESCAPE = 10;
		// No loss: stronger, up to the maximum. Lives lost faster than the waves pass: 0.1 weaker a
		// life, down to the minimum. More than 80 % of the lives gone: 0.5 from 0.7 up, else the minimum.
		foreach (var c in new (int lost, float before, float after)[] { (0, 0.3f, 0.4f), (0, 0.4f, 0.4f), (1, 0.3f, 0.2f), (2, 0.3f, 0.1f), (9, 0.3f, 0.1f), (9, 0.7f, 0.5f) }) {
			InitializeLevel(1, Common.DIFFICULTY_EASY);
			EnemyDepot.difficulty_factor = c.before;
			ScoreBoard.SetLife(10);
			ScoreBoard.SetWaveCount(0);
			ScoreBoard.SetBankBalance(100);
			ScoreBoard.SetBankBalanceNonRedeemable(0);
			(ScoreBoard.tempLife, ScoreBoard.tempBankBalance, ScoreBoard.tempBankBalanceNonRedeemable) = (c.lost, 60, 100);
			scene.UpdateGoodies();
			Equal(c.after, EnemyDepot.difficulty_factor, 3);
			Equal((int)(80 * c.after), EnemyDepot.STRENGTH_HUMMER_BLUE);
			Equal((10 - c.lost, 0, 160, 0), (ScoreBoard.GetLife(), ScoreBoard.tempLife, ScoreBoard.GetBankBalance(), ScoreBoard.tempBankBalance));
			// The wave's kill tally counts at the new strength.
			Equal((int)(100 * EnemyDepot.difficulty_factor), ScoreBoard.GetBankBalanceNonRedeemable());
		}
	}

	[Fact]
	public void StringUtilWrapsBeforeTheWordThatReachesTheLimitAndTurnsSlashNIntoANewline()
	{
		Equal("a\nb", StringUtil.FindAndReplaceSlashN("a\\nb"));
		Equal("ab\nc", StringUtil.FindAndReplaceSlashN("a\\b\\nc"));
		Equal("ab", StringUtil.FindAndReplaceSlashN("ab\\"));
		Equal("ab \ncd ef ", StringUtil.SplitSentence("ab cd ef", 6));
		Equal("ab cd \nef ", StringUtil.SplitSentence("ab cd ef", 7));
		Equal("\nabcdefgh xy ", StringUtil.SplitSentence("abcdefgh xy", 5));
		Equal("one two three ", StringUtil.SplitSentence("one two three", 50));
	}

	[Fact]
	public void GameStateStagesTowerChangesCommitsThemAndRestoresThem()
	{
		BootToMenu();
		GameState state = State;
		Vector3 a = Cell(1, 1), b = Cell(2, 2), c = Cell(3, 3), d = Cell(4, 4);
		void Tower(int type, int tower, Vector3 at, int upgrade = 0)
		{
			state.EventOccurred(new Event_EVRAREX { type = type, towerType = tower, towerUpgradeType = upgrade, position = at });
		}
		int added = Event_EVRAREX.TOWER_ADDED, removed = Event_EVRAREX.TOWER_REMOVED, upgraded = Event_EVRAREX.TOWER_UPGRADED;
		False(state.hasDataToResume);
		Tower(added, 11, a);
		Tower(added, 11, b);
		Tower(added, 11, c);
		// Placed and sold before the wave ends: never committed.
		Tower(added, 16, d);
		Tower(removed, 16, d);
		True(state.hasDataToResume);
		Equal(0, state.gunBasicCounter);
		state.SaveTowerLocationsPermanent();
		Equal((3, 0), (state.gunBasicCounter, state.canonBasicCounter));
		Equal(new[] { a, b, c }, state.gunBasicLocationArray.Take(3));
		Empty(state.gunBasicLocationTemporaryList_ForAdditions);

		// Next wave: b sold, c upgraded to the medium gun, a sold and placed again.
		Tower(removed, 11, b);
		Tower(upgraded, 11, c, 12);
		Tower(removed, 11, a);
		Tower(added, 11, a);
		Equal(3, state.gunBasicCounter);
		state.SaveTowerLocationsPermanent();
		Equal((1, 1), (state.gunBasicCounter, state.gunMediumCounter));
		Equal((a, c), (state.gunBasicLocationArray[0], state.gunMediumLocationArray[0]));
		state.SaveState();

		Restart();
		Wait(11);
		state = State;
		Equal((1, 1, 0), (state.gunBasicCounter, state.gunMediumCounter, state.canonBasicCounter));
		Equal((a, c), (state.gunBasicLocationArray[0], state.gunMediumLocationArray[0]));
		True(state.hasDataToResume);
	}

	[Fact]
	public void GameStateSavesProgressAndTheResumeFlag()
	{
		BootToMenu();
		GameState state = State;
		void Event(int type, int level = 0, int value = 0)
		{
			state.EventOccurred(new Event_EVRAREX { type = type, level = level, mapNumber = level, difficulty = value, wave = value, life = value, cash = value, data = value });
		}
		// Kill money alone does not make a battle resumable; a wave, a life or cash does.
		Event(Event_EVRAREX.CASH_NONREDEEMABLE_RECEIVED, 0, 300);
		False(state.hasDataToResume);
		Event(Event_EVRAREX.LEVEL_CHANGED, 4);
		Event(Event_EVRAREX.DIFFICULTY, 0, Common.DIFFICULTY_HARD);
		Event(Event_EVRAREX.LEVEL_UNLOCKED, 5);
		Event(Event_EVRAREX.WAVE_CHANGED, 0, 7);
		True(state.hasDataToResume);
		Event(Event_EVRAREX.LIFE_LOST, 0, 6);
		Event(Event_EVRAREX.CASH_RECEIVED, 0, 900);
		// Best score and medals reach the file at once, the rest when PlayerPrefs is saved.
		Event(Event_EVRAREX.BEST_SCORE_UPDATED, 4, 23456);
		Event(Event_EVRAREX.MEDALS_EARNED, 4, 2);
		Event(Event_EVRAREX.CASH_RECEIVED, 0, 950);
		Crash();
		BootToMenu();
		state = State;
		Equal((23456, 2, 900), (TheGame.bestScoreHolder.GetBestScore(4), TheGame.medalsHolder.GetMedalRating(4), state.cash));
		Equal((-1, -1), (TheGame.bestScoreHolder.GetBestScore(3), TheGame.medalsHolder.GetMedalRating(3)));
		Event(Event_EVRAREX.CASH_RECEIVED, 0, 950);
		Restart();
		Wait(11);
		state = State;
		Equal((5, 4, 4, Common.DIFFICULTY_HARD, 7, 6, 950, 300, true),
			(state.unlockedLevel, state.currentLevel, state.currentMapNumber, state.difficulty, state.waveCount, state.life, state.cash, state.cashNonRedeemable, state.hasDataToResume));
		Equal(5, TheGame.unlockedLevel);
		// A won or lost level is not resumable, whatever the event.
		TheGame.levelStatus = Common.STATUS_FAILURE;
		Event(Event_EVRAREX.WAVE_CHANGED, 0, 8);
		False(state.hasDataToResume);
	}

	[Fact]
	public void LevelsUnlockOnlyFromTheHighestAndStaySaved()
	{
		BootToMenu();
		Game game = TheGame;
		// A fresh install opens level 1.
		Equal((1, 0), (game.unlockedLevel, State.unlockedLevel));
		game.selectedLevel = 1;
		game.UnLockNextLevel();
		// Replaying level 1 opens nothing more.
		game.UnLockNextLevel();
		Equal(2, game.unlockedLevel);
		game.selectedLevel = 2;
		game.UnLockNextLevel();
		Equal((3, 3), (game.unlockedLevel, State.unlockedLevel));
		Restart();
		Wait(11);
		Equal(3, TheGame.unlockedLevel);
		// The testing edition opens the first nine.
		EVRAREXVariables.isTesting = true;
		TheGame.SetUnlockedLevels();
		Equal(9, TheGame.unlockedLevel);
	}

	[Fact]
	public void RatePromptCountsLaunchesNotMenuVisits()
	{
		Save(("MenuSceneLaunchCounter", 15));
		BootToMenu();
		Equal(Common.MENU_SCENE, Loaded);
		Do("click Credits", "wait 0.1", "click Back", "wait 0.1");
		Equal(Common.MENU_SCENE, Loaded);
		Equal(16, PlayerPrefs.GetInt(EVRAREXAlertDialog.MENU_SCENE_LAUNCH_COUNTER));
		Single(log, l => l.StartsWith("Rate me local counter"));
	}

	[Fact]
	public void WavesEndWhenAllTheirEnemiesAreGoneAndTheLevelEndsOnce()
	{
		ToBattle(2);
		Scene scene = TheScene;
		WaveController waves = Get<WaveController>("WaveController");
		waves.noOfEnemies = 3;
		waves.EnemyDestroyed();
		waves.EnemyDestroyed();
		ScoreBoard.tempLife = 2;
		ScoreBoard.tempBankBalance = 50;
		Equal(0, ScoreBoard.GetWaveCount());
		waves.EnemyDestroyed();
		Equal((1, 8, 1650, 0f), (ScoreBoard.GetWaveCount(), ScoreBoard.GetLife(), ScoreBoard.GetBankBalance(), waves.noOfEnemiesDestroyed));

		// Completing the last wave with lives left wins, once.
		ScoreBoard.SetWaveCount(WaveDesigner.MAX_WAVE_COUNT - 2);
		scene.SetCurrentWaveCompleted();
		Equal(Common.STATUS_NEWGAME, TheGame.levelStatus);
		scene.SetCurrentWaveCompleted();
		Equal(Common.STATUS_SUCCESS, TheGame.levelStatus);
		Equal(WaveDesigner.MAX_WAVE_COUNT - 1, ScoreBoard.GetWaveCount());
		scene.SetCurrentWaveCompleted();
		Equal((3, WaveDesigner.MAX_WAVE_COUNT - 1), (TheGame.unlockedLevel, ScoreBoard.GetWaveCount()));

		// Losing needs no wave end: the pending escapes are enough.
		Quit();
		ToBattle(2);
		ScoreBoard.tempLife = 9;
		Wait(0.1f);
		Equal(Common.STATUS_NEWGAME, TheGame.levelStatus);
		ScoreBoard.tempLife = 10;
		Wait(0.1f);
		Equal((Common.STATUS_FAILURE, 2), (TheGame.levelStatus, TheGame.unlockedLevel));
	}
}
