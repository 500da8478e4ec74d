// The scenes before the battle: the intro, the menu and the screens it opens. Each holds just the
// objects its scripts find by name, are wired to, or are clicked, with blank placeholder
// materials, clips and fonts. Cameras look down +z from z = -10; buttons sit at z = 0.
//
// The menu, first scene of a run, holds every object kept across scenes; each other scene holds
// the kept objects its own scripts need, so that it also runs when loaded directly (as the editor
// does); a later copy destroys itself.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The intro's name; Common has none for it, Unity only loads it as build index 0.
	/// </summary>
	public const string INTRO = "Intro";

	/// <summary>
	/// Registers every scene with the engine: the intro at build index 0, the battle (scene1, from
	/// BattleScene.cs) at 1 so that LoadLevel(1) replays it, the others after them.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(INTRO, 0, Intro);
		BattleScene.Register();
		Engine.RegisterScene(Common.MENU_SCENE, 2, Menu);
		Engine.RegisterScene(Common.USER_DETAILS_SCENE, 3, UserDetails);
		Engine.RegisterScene(Common.LEVEL_SELECTION_SCREEN, 4, LevelSelection);
		Engine.RegisterScene(Common.LEVEL_MISSION_NAME, 5, Mission);
		Engine.RegisterScene(Common.LEVEL_LOADING, 6, Loading);
		Engine.RegisterScene(Common.ACHIEVEMENT_SCENE, 7, Achievements);
		Engine.RegisterScene(Common.HELP_SCENE, 8, Help);
		Engine.RegisterScene(Common.LEVEL_CREDITS, 9, Credits);
		Engine.RegisterScene(Common.LEADERBOARD_SCENE, 10, LeaderBoards);
		Engine.RegisterScene(Common.ALERT_SCENE, 11, Alert);
		Engine.RegisterScene(Common.VICTORY_SCENE, 12, Victory);
		Engine.RegisterScene(Common.LEVEL_END_SCENE, 13, LevelEnd);
	}

	/// <summary>
	/// The splash: a cube whose material IntroScript changes (company, caption, game name) before
	/// it opens the menu.
	/// </summary>
	static void Intro()
	{
		Build.MainCamera();
		GameObject splash = Build.Scale(Build.Make("Splash"), 16, 9, 1);
		Build.Look(splash, "Blank");
		IntroScript intro = splash.AddComponent<IntroScript>();
		Build.Set(intro, "companyNameM", Build.Mat("CompanyName"));
		Build.Set(intro, "titleCaptionM", Build.Mat("TitleCaption"));
		Build.Set(intro, "gameNameM", Build.Mat("GameName"));
	}

	/// <summary>
	/// The first scene of a run, holding every kept object. Play, Resume, Achievements, Help, Credits,
	/// Leaderboards, Facebook, Twitter and Get full game (under GetFullGameGroup, which GetFullGame
	/// hides in the paid and web editions).
	/// </summary>
	static void Menu()
	{
		Build.MainCamera();
		Build.KeptObjects();
		Build.Make("MenuScript").AddComponent<MenuScript>();

		Build.Button<PlayScript>("Play", null, 0, 2.5f, 3, 1);
		ResumeScript resume = Build.Button<ResumeScript>("Resume", null, 0, 1, 3, 1);
		resume.enabledButtonMaterial = Build.Mat("ResumeEnabled");
		resume.disabledButtonMaterial = Build.Mat("ResumeDisabled");
		Build.Button<OpenAchievementScript>("Achievements", null, 0, -0.5f, 3, 1);
		Build.Button<OpenHelpScene>("Help", null, 0, -2, 3, 1);
		Build.Button<OpenCredits>("Credits", null, 0, -3.5f, 3, 1);
		Build.Button<Leaderboards>("Leaderboards", null, -6, -3.5f, 3, 1);
		Build.Button<FacebookOpener>("Facebook", null, 6, -4, 1, 1);
		Build.Button<TwitterOpener>("Twitter", null, 7.5f, -4, 1, 1);
		GameObject fullGameGroup = Build.Make("GetFullGameGroup", null, 6, 3);
		Build.Button<GetFullGame>("GetFullGame", fullGameGroup, 0, 0, 3, 1);
	}

	/// <summary>
	/// The name scene: Add_Name's text field (and the hint text it hides on the first click), OK,
	/// and a way back to the menu.
	/// </summary>
	static void UserDetails()
	{
		Build.MainCamera();
		Build.KeptGame();
		GameObject hint = Build.Make("EnterYourName", null, 0, 1.5f);
		Build.Text(hint, "Enter your name");
		Add_Name addName = Build.Make("Add_Name").AddComponent<Add_Name>();
		Build.Set(addName, "textGO", hint);
		Build.Set(addName, "keyboardStyle", new GUIStyle());
		Build.Button<UserNameOkButton>("OK", null, 0, -2.5f, 2, 1);
		Build.Button<MainMenuOpener>("Back", null, -7, 4, 2, 1);
	}

	/// <summary>
	/// LevelSelectionContentDisplayer makes the 45 level buttons from the level button prefab:
	/// LevelDisplay and MissionSceneLoader on a collider, children Lock, Fog and levelNo. Next and
	/// prev slide the pages.
	/// </summary>
	static void LevelSelection()
	{
		Build.MainCamera(0, 0, -10, 6);
		Build.KeptGame();

		GameObject button = Build.Prefab("LevelButton");
		Build.Scale(button, 3, 3, 1);
		Build.Look(button, "LevelUnlocked");
		Build.Box(button);
		button.AddComponent<LevelDisplay>();
		button.AddComponent<MissionSceneLoader>();
		Build.Look(Build.Make("Lock", button, 0, 0, -0.1f), "Lock");
		Build.Look(Build.Make("Fog", button, 0, 0, -0.2f), "Fog");
		Build.Text(Build.Make("levelNo", button, 0, 0, -0.3f));

		LevelSelectionContentDisplayer displayer = Build.Make("LevelSelectionContentDisplayer").AddComponent<LevelSelectionContentDisplayer>();
		displayer.levelButtonPrefab = button;
		displayer.unlockedMaterial = Build.Mat("LevelUnlocked");
		displayer.lockedMaterial = Build.Mat("LevelLocked");
		PageNavigation next = Build.Button<PageNavigation>("Next", null, 9.5f, 0, 1.5f, 1.5f);
		next.buttonType = "next";
		PageNavigation prev = Build.Button<PageNavigation>("Prev", null, -9.5f, 0, 1.5f, 1.5f);
		prev.buttonType = "prev";
		displayer.nextButton = next.gameObject;
		displayer.prevButton = prev.gameObject;
		Build.Button<MainMenuOpener>("Back", null, -9.5f, 5.25f, 1.5f, 1);
	}

	/// <summary>
	/// The mission screen: title, briefing, best score and medals of the selected level, a
	/// NewGame button for each difficulty, back to level selection and to the menu.
	/// </summary>
	static void Mission()
	{
		Build.MainCamera();
		Build.KeptGame();
		GameObject loader = Build.Make("MissionSceneContentLoader");
		loader.AddComponent<MissionSceneContentLoader>();
		loader.AddComponent<BestScoreDisplay>();
		Build.Text(Build.Make("Text_MissionTitle", null, 0, 4));
		Build.Text(Build.Make("Text_MissionObjective", null, 0, 2.5f));
		Build.Text(Build.Make("Text_BestScore", null, -3, -1));
		Build.Text(Build.Make("Text_TotalMedals", null, 3, -1));
		Build.Button<NewGame>("Easy", null, -4, -3, 2.5f, 1).difficultyLevel = Common.DIFFICULTY_EASY;
		Build.Button<NewGame>("Medium", null, 0, -3, 2.5f, 1).difficultyLevel = Common.DIFFICULTY_MEDIUM;
		Build.Button<NewGame>("Hard", null, 4, -3, 2.5f, 1).difficultyLevel = Common.DIFFICULTY_HARD;
		Build.Button<SceneOpener>("Back", null, -7, -4.5f, 2, 0.8f).loadLevelNamed = Common.LEVEL_SELECTION_SCREEN;
		Build.Button<MainMenuOpener>("Menu", null, 7, -4.5f, 2, 0.8f);
	}

	/// <summary>
	/// LevelLoader writes a tip over its two boards, then opens the battle.
	/// </summary>
	static void Loading()
	{
		Build.MainCamera();
		Build.KeptGame();
		Build.KeptFontManager();
		LevelLoader loader = Build.Make("LevelLoader").AddComponent<LevelLoader>();
		loader.tipsBoard1 = Build.Text(Build.Make("TipsBoard1", null, 0, -2)).gameObject;
		loader.tipsBoard2 = Build.Text(Build.Make("TipsBoard2", null, 0, -3)).gameObject;
		GameObject loadingText = Build.Make("LoadingText", null, 0.5f, 0.5f);
		Build.GuiText(loadingText, "Loading...");
		loadingText.AddComponent<FontType3>();
	}

	/// <summary>
	/// AchievementDisplay draws the list and scrolls it by touch; Back returns to the menu.
	/// </summary>
	static void Achievements()
	{
		Build.MainCamera();
		AchievementDisplay display = Build.Make("AchievementDisplay").AddComponent<AchievementDisplay>();
		display.titleStyle = new GUIStyle();
		display.descStyle = new GUIStyle();
		display.iconStyle = new GUIStyle();
		display.enabledIcon = new Texture("AchievementIcon");
		Build.Button<MainMenuOpener>("Back", null, -7, 4, 2, 1);
	}

	/// <summary>
	/// Help: a camera that pans and zooms (CameraController), the objectives text and a pointer
	/// sliding to its mark (TestScript); its buttons are
	/// MouseListeners, so the scene has a MouseHandler: Back opens the menu, the help page only
	/// reports the click.
	/// </summary>
	static void Help()
	{
		Build.MainCamera().gameObject.AddComponent<CameraController>();
		Build.KeptFontManager();
		Build.Make("MouseHandler").AddComponent<MouseHandler>();
		GameObject objectives = Build.Make("Objectives", null, 0.1f, 0.8f);
		Build.GuiText(objectives);
		objectives.AddComponent<Objectives>();
		objectives.AddComponent<FontType2>();
		Build.Button<ActionExecuter_WithMouseClick>("HelpPage", null, 0, -1, 10, 5).sceneToOpen = "";
		GameObject pointerTarget = Build.Make("PointerTarget", null, 4, -1);
		GameObject pointer = Build.Make("Pointer", null, -4, -1, -1);
		Build.Look(pointer);
		pointer.AddComponent<TestScript>().newPosGo = pointerTarget;
		Build.Button<SceneOpener_WithMouseClick>("Back", null, -7, 4, 2, 1).sceneToOpen = Common.MENU_SCENE;
	}

	/// <summary>
	/// The credits roll up (MoveText); Back returns to the menu.
	/// </summary>
	static void Credits()
	{
		Build.MainCamera();
		Build.KeptFontManager();
		GameObject title = Build.Make("CreditsTitle", null, 0.5f, 0.9f);
		Build.GuiText(title, "Credits");
		title.AddComponent<FontType4>();
		GameObject credits = Build.Make("CreditsText", null, 0, -5);
		Build.Text(credits, "Design, code and art");
		credits.AddComponent<MoveText>();
		Build.Button<SceneOpener>("Back", null, -7, 4, 2, 1).loadLevelNamed = Common.MENU_SCENE;
	}

	/// <summary>
	/// The leaderboard table rows, Close and Play (both back to the menu).
	/// </summary>
	static void LeaderBoards()
	{
		Build.MainCamera();
		Build.KeptFontManager();
		GameObject title = Build.Make("LeaderboardsTitle", null, 0.5f, 0.9f);
		Build.GuiText(title, "Leaderboards");
		title.AddComponent<FontType5>();
		for (int i = 1; i <= 3; i++) {
			GameObject row = Build.Make("Row" + i, null, 0, 3 - i * 1.5f);
			LeaderBoardTable table = row.AddComponent<LeaderBoardTable>();
			table.rank = Build.Text(Build.Make("Rank", row, -5, 0), i + "");
			table.playerName = Build.Text(Build.Make("PlayerName", row, 0, 0));
			table.playerScore = Build.Text(Build.Make("PlayerScore", row, 5, 0));
		}
		Build.Button<CloseLeaderboards>("Close", null, 7, 4, 2, 1);
		Build.Button<PlayButtonLeaderboards>("Play", null, 0, -4, 3, 1);
	}

	/// <summary>
	/// The rate prompt: Rate, Remind me, No thanks.
	/// </summary>
	static void Alert()
	{
		Build.MainCamera();
		Build.KeptAlertDialog();
		Build.Text(Build.Make("AlertText", null, 0, 2.5f), "Enjoying the game? Rate it!");
		Build.Button<RateMe>("Rate", null, -4, -2, 3, 1);
		Build.Button<RemindMe>("RemindMe", null, 0, -2, 3, 1);
		Build.Button<NoThanks>("NoThanks", null, 4, -2, 3, 1);
	}

	/// <summary>
	/// The victory message; Next goes on to the score screen (NextLevel9).
	/// </summary>
	static void Victory()
	{
		Build.MainCamera();
		Build.KeptFontManager();
		GameObject message = Build.Make("VictoryMessage", null, 0.5f, 0.6f);
		Build.GuiText(message);
		message.AddComponent<VictoryMessage>();
		message.AddComponent<FontType1>();
		Build.Button<NextLevel9>("Next", null, 6, -4, 2, 1);
	}

	/// <summary>
	/// The score screen: ScoreDisplay counts up the texts (each Text_X with keyText and valueText,
	/// hidden until their turn), drops the three medals and shows the best-score label. Next,
	/// Restart, Replay (Level1Selector: NewGameLoader) and Menu.
	/// </summary>
	static void LevelEnd()
	{
		Build.MainCamera();
		Build.KeptGame();
		GameObject scoreDisplayObject = Build.Make("ScoreDisplay");
		Build.Sound(scoreDisplayObject);
		ScoreDisplay scoreDisplay = scoreDisplayObject.AddComponent<ScoreDisplay>();
		scoreDisplay.cashCounterSound = Build.Clip("CashCounter");
		scoreDisplay.bestScoreSound = Build.Clip("BestScore");
		scoreDisplayObject.AddComponent<NewGameLoader>();

		Build.Text(Build.Make("MissionStatus", null, 0, 4.2f));
		ScoreLine("Text_WinPoints", "Win points", 2.8f);
		ScoreLine("Text_LifeBonus", "Life bonus", 1.8f);
		ScoreLine("Text_CashBonus", "Cash bonus", 0.8f);
		ScoreLine("Text_TotalPoints", "Total", -0.2f);

		scoreDisplay.medal1 = Medal(1, 4.5f);
		scoreDisplay.medal2 = Medal(2, 6);
		scoreDisplay.medal3 = Medal(3, 7.5f);
		GameObject bestScore = Build.Make("BestScoreLabel", null, 6, 3);
		Build.Look(bestScore).enabled = false;
		bestScore.AddComponent<Animation>();
		bestScore.AddComponent<BestScorePopUp>();
		scoreDisplay.bestScoreLabel = bestScore;

		Build.Button<NextLevel>("Next", null, 6, -4, 2, 1);
		Build.Button<RestartButton>("Restart", null, 2, -4, 2, 1);
		Build.Clickable("Level1Selector", null, -2, -4, 2, 1);
		Build.Button<MainMenuOpener>("Menu", null, -6, -4, 2, 1);
	}

	static void ScoreLine(string name, string key, float y)
	{
		GameObject line = Build.Make(name, null, 0, y);
		Build.Text(Build.Make("keyText", line, -2, 0), key).gameObject.renderer.enabled = false;
		Build.Text(Build.Make("valueText", line, 2, 0), "0").gameObject.renderer.enabled = false;
	}

	static GameObject Medal(int medal, float x)
	{
		GameObject go = Build.Make("Medal" + medal, null, x, 1);
		Build.Look(go, "Medal");
		Build.Sound(go, "MedalDrop");
		go.AddComponent<MedalAnimation>().medal = medal;
		return go;
	}
}
