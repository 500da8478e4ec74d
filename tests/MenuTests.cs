// The menus and the screens they open, started from the intro as a user starts them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class MenuTests : Harness
{
	[Fact]
	public void IntroShowsCompanyCaptionAndNameThenTheMenu()
	{
		// The splash shows three materials in turn, about 3.9 apart. The intro gives way to the
		// menu between 10.5 and 10.8 after boot.
		Boot();
		Wait(0.1f);
		Equal("CompanyName", Material("Splash"));
		Wait(3.9f);
		Equal("TitleCaption", Material("Splash"));
		Wait(3.9f);
		Equal("GameName", Material("Splash"));
		Wait(2.6f);
		Equal(Scenes.INTRO, Loaded);
		Wait(0.3f);
		Equal(Common.MENU_SCENE, Loaded);
	}

	[Fact]
	public void BootRestoresProgressKeepsOneGameAndPlaysMusic()
	{
		// Progress is saved to PlayerPrefs before boot, so the Game picks it up while starting.
		Save(("UNLOCKED_LEVEL", 4), ("ScoreEarnedOfLevel_2", 12345), ("MedalsEarnedOfLevel_2", 2), ("UserName", "Ann"));
		BootToMenu();
		Game game = TheGame;
		Equal((4, 12345, 2, true), (game.unlockedLevel, game.bestScoreHolder.GetBestScore(2), game.medalsHolder.GetMedalRating(2), game.audio.isPlaying));
		Do("click Play", "wait 0.1", "click Level2", "wait 0.1");
		// After the scene changes there is still exactly one object named Game, and it is the same
		// Game instance.
		Same(game, Engine.Objects.Where(o => o.name == "Game").Single().GetComponent<Game>());
		Equal(("12345", "2"), (Text("Text_BestScore"), Text("Text_TotalMedals")));
	}

	[Fact]
	public void ScreenSizeChoosesPhoneOrTabletLayout()
	{
		Save(("UserName", "Ann"), ("UNLOCKED_LEVEL", 2));
		BootToMenu();
		// The default screen is a phone. isTablet is decided as the menu loads, so Play and Back
		// reload the menu after the screen is set.
		False(EVRAREXVariables.isTablet);
		// A 7.8 inch screen: the menu decides tablet, the battle shows the tablet board.
		Do("screen 2048 1536 264", "click Play", "wait 0.1", "click Back", "wait 0.1");
		True(EVRAREXVariables.isTablet);
		Do("click Play", "wait 0.1", "click Level2", "wait 0.1", "click Easy", "wait 2.2");
		Equal(Common.MAIN_SCENE_NAME, Loaded);
		True(Find("Inventory_tablet").activeInHierarchy && Find(Common.INVENTORY_MENU_OPEN_BUTTON_NAME_TABLET).activeInHierarchy);
		False(Find("Inventory_phone").activeInHierarchy || Find(Common.INVENTORY_MENU_OPEN_BUTTON_NAME_PHONE).activeInHierarchy);
	}

	[Fact]
	public void RatePromptEveryFifteenthLaunchUntilRatedOrRefused()
	{
		// A counter of 14 makes this launch the 15th, which shows the rate alert instead of the
		// menu.
		Save(("MenuSceneLaunchCounter", 14));
		BootToMenu();
		Equal(Common.ALERT_SCENE, Loaded);
		Do("click RemindMe", "wait 0.1");
		Equal(Common.MENU_SCENE, Loaded);
		// RemindMe keeps IS_LAUNCH_AGAIN at 0, so the prompts go on.
		Equal(0, PlayerPrefs.GetInt(EVRAREXAlertDialog.IS_LAUNCH_AGAIN));

		// 29 makes the next launch the 30th, the next multiple of 15.
		PlayerPrefs.SetInt(EVRAREXAlertDialog.MENU_SCENE_LAUNCH_COUNTER, 29);
		Restart();
		Wait(11);
		Do("click Rate", "wait 0.1");
		// Rate logs the free edition's store URL and sets the flag to 1.
		Contains("url " + EVRAREXVariables.evrarexFree_url, log);
		Equal(Common.MENU_SCENE, Loaded);
		Equal(1, PlayerPrefs.GetInt(EVRAREXAlertDialog.IS_LAUNCH_AGAIN));

		// Once rated, the 45th launch neither counts nor prompts.
		PlayerPrefs.SetInt(EVRAREXAlertDialog.MENU_SCENE_LAUNCH_COUNTER, 44);
		Restart();
		Wait(11);
		Equal(Common.MENU_SCENE, Loaded);
		Equal(44, PlayerPrefs.GetInt(EVRAREXAlertDialog.MENU_SCENE_LAUNCH_COUNTER));

		// No thanks stops it as well.
		PlayerPrefs.SetInt(EVRAREXAlertDialog.IS_LAUNCH_AGAIN, 0);
		Restart();
		Wait(11);
		Do("click NoThanks", "wait 0.1");
		Equal(Common.MENU_SCENE, Loaded);
		Equal(1, PlayerPrefs.GetInt(EVRAREXAlertDialog.IS_LAUNCH_AGAIN));
	}

	[Fact]
	public void PlayAsksForANameOnceAndSavesIt()
	{
		// A name made only of spaces counts as no name.
		Save(("UserName", "   "));
		BootToMenu();
		Do("click Play", "wait 0.1");
		Equal(Common.USER_DETAILS_SCENE, Loaded);
		// OK with no name typed stays on the details screen, with EnterYourName not shown.
		Do("click OK", "wait 0.1");
		Equal(Common.USER_DETAILS_SCENE, Loaded);
		False(Shown("EnterYourName"));
		Do("type Ann", "wait 0.1", "click OK", "wait 0.1");
		Equal(Common.LEVEL_SELECTION_SCREEN, Loaded);
		Equal("Ann", PlayerPrefs.GetString("UserName"));

		// After a restart, the saved name skips the details screen.
		Restart();
		Wait(11);
		Do("click Play", "wait 0.1");
		Equal(Common.LEVEL_SELECTION_SCREEN, Loaded);
	}

	[Fact]
	public void LevelSelectionLocksPagesAndOpensUnlockedLevels()
	{
		Save(("UserName", "Ann"), ("UNLOCKED_LEVEL", 16));
		BootToMenu();
		Do("click Play", "wait 0.1");
		// Every one of the 45 levels has a LevelDisplay on the selection screen.
		Equal(45, Engine.Objects.Count(o => o.GetComponent<LevelDisplay>() != null));
		// Page 2 is shown: the unlocked level 16 open, 17 locked with lock and fog and no click.
		Equal(-21f, Find("PageParent").transform.position.x, 3);
		True(Get<LevelDisplay>("Level16").isThisLevelUnlocked);
		False(Shown("Level16/Lock") || Shown("Level16/Fog") || !Find("Level16/levelNo").activeSelf);
		True(Shown("Level17/Lock") && Shown("Level17/Fog") && !Find("Level17/levelNo").activeSelf);
		Equal("LevelLocked", Material("Level17"));
		Do("click Level17", "wait 0.1");
		Equal(Common.LEVEL_SELECTION_SCREEN, Loaded);

		Do("click Next", "wait 0.6");
		Equal(-42f, Find("PageParent").transform.position.x, 3);
		// On the last page Next hides, and on the first Prev stops taking clicks.
		False(Shown("Next"));
		Do("click Prev", "wait 0.6", "click Prev", "wait 0.6");
		Equal(0f, Find("PageParent").transform.position.x, 3);
		False(Find("Prev").collider.enabled);
		Do("click Level3", "wait 0.1");
		Equal(Common.LEVEL_MISSION_NAME, Loaded);
		// Level 3 selects map 3 and a new game.
		Equal((3, 3, Common.STATUS_NEWGAME), (TheGame.selectedLevel, TheGame.mapNo, TheGame.levelStatus));
	}

	[Fact]
	public void MissionScreenShowsBriefingAndBestAndStartsByDifficulty()
	{
		Save(("UserName", "Ann"), ("UNLOCKED_LEVEL", 2), ("ScoreEarnedOfLevel_2", 5000), ("MedalsEarnedOfLevel_2", 1));
		BootToMenu();
		Do("click Play", "wait 0.1", "click Level2", "wait 0.1");
		// levelObjective rows count from 0, so level 2 reads row 1. Column 1 is the title, and
		// column 2 is the briefing, wrapped by SplitSentence at 50 into lines joined by a newline.
		Equal(LevelDesigner.levelObjective[1, 1], Text("Text_MissionTitle"));
		string briefing = Text("Text_MissionObjective");
		Equal(StringUtil.SplitSentence(LevelDesigner.levelObjective[1, 2], 50), briefing);
		Contains("\n", briefing);
		Equal(("5000", "1"), (Text("Text_BestScore"), Text("Text_TotalMedals")));
		Do("click Hard", "wait 0.1");
		Equal(Common.LEVEL_LOADING, Loaded);
		Equal((Common.DIFFICULTY_HARD, Common.STATUS_NEWGAME), (TheGame.difficultyLevel, TheGame.levelStatus));
	}

	[Fact]
	public void LoadingShowsATipThenTheBattle()
	{
		Save(("UserName", "Ann"), ("UNLOCKED_LEVEL", 2));
		BootToMenu();
		Do("click Play", "wait 0.1", "click Level2", "wait 0.1", "click Medium", "wait 0.1");
		// tips is private, so it is read by reflection from the LevelLoader.
		string[] tips = (string[])typeof(LevelLoader).GetField("tips", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<LevelLoader>("LevelLoader"));
		string line1 = Text("TipsBoard1"), line2 = Text("TipsBoard2");
		Contains(line1 + line2, tips);
		// The tip is split over two boards. If the second is empty, the first holds it all;
		// otherwise the first has at least 40 characters and the second starts at the space where
		// the tip was split.
		True(line2 == "" ? line1.Length > 0 : line1.Length >= 40 && line2.StartsWith(" "));
		// The loading scene is still up 1.8 after choosing Medium, and the battle is loaded by
		// 2.1.
		Wait(1.7f);
		Equal(Common.LEVEL_LOADING, Loaded);
		Wait(0.3f);
		// Level 2 starts at once, on map 2, with the medium difficulty's life and waves.
		Equal(Common.MAIN_SCENE_NAME, Loaded);
		Wait(0.1f);
		Equal("field2", Material("BattleField_prefab"));
		// Map 2 on medium gives 15 lives and 50 waves.
		Equal(("15", "1/50"), (Text("Text_Life"), Text("Text_Wave")));
	}

	[Fact]
	public void ResumeReopensTheSavedBattle()
	{
		Save(("UserName", "Ann"));
		BootToMenu();
		// With no saved battle, Resume takes no clicks and shows its disabled material.
		False(Find("Resume").collider.enabled);
		Equal("ResumeDisabled", Material("Resume"));

		// A battle saved mid-level: level 3, hard, wave 4, 9 lives, 777 cash, one gun.
		SavedBattle(3, 4, 9, 777, Common.DIFFICULTY_HARD, (Common.GUN_BASIC, Cell(7, 8)));
		Wait(1);
		Equal((3, 3, Common.DIFFICULTY_HARD), (TheGame.selectedLevel, TheGame.mapNo, TheGame.difficultyLevel));
		// Wave count 4 shows as 5/80. The gun saved at Cell(7, 8) comes back as type 11 and blocks
		// its cell.
		Equal(("9", "5/80", "777"), (Text("Text_Life"), Text("Text_Wave"), Text("Text_Cash")));
		Tower tower = Towers.Single();
		Equal(11, tower.type);
		Near(Cell(7, 8), tower.transform.position);
		True(Radar.IsNonWalkable(Cell(7, 8)));
	}

	[Fact]
	public void AchievementsListScrollsByTouchWithInertia()
	{
		BootToMenu();
		Do("click Achievements", "wait 0.1");
		Equal(Common.ACHIEVEMENT_SCENE, Loaded);
		Equal(10, AchievementSystem.achievements.Length);
		// The achievement scene stops the game's music.
		False(TheGame.audio.isPlaying);
		// A swipe of 100 moves the scroll by 100 at once. It keeps coasting past 1.1, has stopped
		// by then, and stays still through a further 0.5.
		Do("swipe 100");
		Equal(100f, Scroll());
		Wait(0.1f);
		float coasting = Scroll();
		True(coasting > 100f);
		Wait(1f);
		float stopped = Scroll();
		True(stopped > coasting);
		Wait(0.5f);
		Equal(stopped, Scroll());
	}

	/// <summary>
	/// Reads the AchievementDisplay's private scrollPosition by reflection, and returns only its y.
	/// </summary>
	static float Scroll() => ((Vector2)typeof(AchievementDisplay).GetField("scrollPosition", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<AchievementDisplay>("AchievementDisplay"))).y;

	[Fact]
	public void HelpCreditsAndLeaderboardsOpenAndReturn()
	{
		BootToMenu();
		// Each tuple opens a screen, checks its scene and leaves by the named button. Leaderboards
		// returns to the menu by both Close and Play.
		foreach ((string open, string scene, string back) in new[] {
			("Help", Common.HELP_SCENE, "Back"), ("Credits", Common.LEVEL_CREDITS, "Back"),
			("Leaderboards", Common.LEADERBOARD_SCENE, "Close"), ("Leaderboards", Common.LEADERBOARD_SCENE, "Play") }) {
			Do("click " + open, "wait 0.1");
			Equal(scene, Loaded);
			Do("click " + back, "wait 0.1");
			Equal(Common.MENU_SCENE, Loaded);
		}
		Equal(Common.MENU_SCENE, TheGame.previousScene);
		// A press on Back released elsewhere, then a press elsewhere released on Back: no click.
		Do("click Help", "wait 0.1", "drag Back 7 -4", "drag HelpPage -7 4", "wait 0.1");
		Equal(Common.HELP_SCENE, Loaded);
	}

	[Fact]
	public void LinksOpenAppThenWebAndTheFullGameStore()
	{
		BootToMenu();
		// Each social link logs its app URL first and then its web URL, followed by the paid store
		// URL. The offer group shows in the free edition.
		Do("click Facebook", "click Twitter", "click GetFullGame");
		Equal(new[] { "url fb://profile/FACEBOOK_PAGE_ID", "url http://www.facebook.com/examplegamepage",
			"url twitter:///user?screen_name=examplestudio", "url http://www.twitter.com/examplestudio",
			"url " + EVRAREXVariables.evrarexPaid_url }, log.Where(l => l.StartsWith("url ")));
		True(Find("GetFullGameGroup").activeSelf);
		// The paid edition hides the offer.
		EVRAREXVariables.isPaidVersion = true;
		Do("click Help", "wait 0.1", "click Back", "wait 0.1");
		False(Find("GetFullGameGroup").activeSelf);
	}

	[Fact]
	public void SmallScriptsOfTheMenuScenes()
	{
		BootToMenu();
		Do("click Help", "wait 0.5");
		StartsWith("The Green Ridge", Find("Objectives").guiText.text);
		Equal("FontType2_low", Find("Objectives").guiText.font.name);
		Wait(1);
		float pointer = Find("Pointer").transform.position.x;
		// 1.5 into Help the pointer rests between 3.5 and 4 on x, and a click on the page leaves
		// it where it is.
		InRange(pointer, 3.5f, 4f);
		Do("click HelpPage", "wait 0.5");
		Equal(Common.HELP_SCENE, Loaded);
		Equal(pointer, Find("Pointer").transform.position.x);
		// The help camera pans and zooms with the axes.
		Do("axis Mouse ScrollWheel 1", "wait 0.1", "axis Mouse ScrollWheel 0", "axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Equal(3f, Camera.main.orthographicSize);
		Equal(6f, Camera.main.transform.position.x, 3);
		Do("load " + Common.LEVEL_CREDITS, "wait 0.1");
		float y = Find("CreditsText").transform.position.y;
		Wait(2);
		// The credits rise about 1 per second: 2 higher after 2, compared to two decimal places.
		Equal(y + 2, Find("CreditsText").transform.position.y, 2);
		Equal("FontType4_low", Find("CreditsTitle").guiText.font.name);
		Do("click Back", "wait 0.1", "click Leaderboards", "wait 0.1");
		Equal("FontType5_low", Find("LeaderboardsTitle").guiText.font.name);
		Do("load " + Common.VICTORY_SCENE, "wait 0.1");
		StartsWith("Our city is forever indebted to you.", Find("VictoryMessage").guiText.text);
		Equal("FontType1_low", Find("VictoryMessage").guiText.font.name);
		// Next on the victory screen loads the level end scene.
		Do("click Next", "wait 0.1");
		Equal(Common.LEVEL_END_SCENE, Loaded);
		Do("load " + Common.LEVEL_LOADING, "wait 0.1");
		Equal("FontType3_low", Find("LoadingText").guiText.font.name);
	}
}
