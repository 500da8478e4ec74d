// The battle, scene1 (build index 1, so RestartButton's and NewGameLoader's LoadLevel(1) replay
// it). It holds what the battle's scripts find by name, are wired to, raycast or click, with blank
// placeholder materials, clips and fonts; the prefabs they instantiate come from BattlePrefabs.
//
// Layout, as the two cameras (same place, same size) see it: the field in the middle, x and y
// within +-13.36 and +-12.95 (Radar); the inventory board and its menu button in the column on
// the right; the HUD, the wave buttons and the upgrade panel in the column on the left. Both
// columns stay on screen from 16:9 to 4:3. Cameras look down +z from z = -10.
using UnityEngine;

public static class BattleScene
{
	/// <summary>
	/// Half the height the cameras see; the field is 25.9 high.
	/// </summary>
	public const float CAMERA_SIZE = 16f;

	/// <summary>
	/// Centre x of the right (inventory) and left (HUD, buttons, upgrade panel) columns.
	/// </summary>
	public const float RIGHT_COLUMN = 17.5f;
	public const float LEFT_COLUMN = -17.5f;

	public static void Register()
	{
		Engine.RegisterScene(Common.MAIN_SCENE_NAME, 1, BuildBattle);
	}

	/// <summary>
	/// The creation order is the order the scripts run in each frame. The start window comes
	/// before the scripts that ask Scene.GetScene() for the UI camera on every click
	/// (DragAndDropper, FastForwardButton, OptionsOpener), so on level 1 the click that starts
	/// the scene has set it by the time they look.
	/// </summary>
	static void BuildBattle()
	{
		Build.MainCamera(0, 0, -10, CAMERA_SIZE);
		Camera uiCamera = Build.Cam("Main Camera 2", 0, 0, -10, CAMERA_SIZE);

		// The kept objects the battle uses: Game (GameState, Music) and GameDepot_Variables.
		// From the menu they exist already and the copies made here destroy themselves; a
		// battle loaded directly gets them here.
		Build.KeptGame();
		Build.KeptGameDepotVariables();

		BattlePrefabs.Ensure();

		BattleField();
		SpriteManagers();

		MakeSceneController();
		MakeWaveController();

		CommonPrefabs commonPrefabs = Build.Make("CommonPrefabs").AddComponent<CommonPrefabs>();
		BattlePrefabs.WireCommonPrefabs(commonPrefabs);

		StartWindow(uiCamera);

		GameObject phoneButton;
		GameObject tabletButton;
		GameObject phoneBoard = Inventory("Inventory_phone", Common.INVENTORY_MENU_OPEN_BUTTON_NAME_PHONE, out phoneButton);
		GameObject tabletBoard = Inventory("Inventory_tablet", Common.INVENTORY_MENU_OPEN_BUTTON_NAME_TABLET, out tabletButton);

		GameObject pauseButton = WaveButtons(uiCamera);

		UIGoodies goodies = Build.Make("UIGoodies").AddComponent<UIGoodies>();
		goodies.pauseButton = pauseButton;
		goodies.inventory_Phone = phoneBoard;
		goodies.inventory_Tablet = tabletBoard;
		goodies.menuOpenButton_Phone = phoneButton;
		goodies.menuOpenButton_Tablet = tabletButton;
		goodies.explosion = BattlePrefabs.bigExplosion;

		BurningThings();
	}

	/// <summary>
	/// The field's background and top layer (their materials set per map by Scene), the grid
	/// shown while dragging, and the hidden collider that DragAndDropper's ray looks for.
	/// </summary>
	static void BattleField()
	{
		float width = 2 * Radar.NATIVE_FIELD_WIDTH_HALF;
		float height = 2 * Radar.NATIVE_FIELD_HEIGHT_HALF;
		Build.Look(Build.Scale(Build.Make("BattleField_prefab", null, 0, 0, 3.2f), width, height));
		Build.Look(Build.Scale(Build.Make("BattleField_topLayer", null, 0, 0, 3.1f), width, height));
		Build.Look(Build.Scale(Build.Make(Common.FIELD_GRID, null, 0, 0, 3.05f), width, height));
		// The plane a dragged tower follows reaches past the field, so a drop beyond its edge lands
		// outside it and is refused.
		Build.Box(Build.Make("Hidden_BattleField_prefab", null, 0, 0, 3f), 2 * width, 2 * height, 1);
	}

	/// <summary>
	/// The enemies' sprite sheets: set 1 jeeps, hummers and the open truck; set 2 trucks and
	/// strykers; set 3 tanks and the heavy truck; set 4 the aircraft.
	/// </summary>
	static void SpriteManagers()
	{
		for (int i = 1; i <= 4; i++) {
			GameObject go = Build.Make("SM_EnemySet" + i, null, 0, 0, 2.9f);
			Build.Look(go);
			go.AddComponent<SpriteManager>();
		}
	}

	/// <summary>
	/// SceneController: Scene with its HUD, timer, coin, counter, materials and popups; the
	/// bullet, enemy and explosion pools; the audio source of the countdown tick and the alarm.
	/// </summary>
	static void MakeSceneController()
	{
		GameObject go = Build.Make("SceneController");
		Build.Sound(go);
		Scene scene = go.AddComponent<Scene>();
		BulletPool bulletPool = go.AddComponent<BulletPool>();
		go.AddComponent<EnemyPool>();
		ExplosionPool explosionPool = go.AddComponent<ExplosionPool>();
		BattlePrefabs.WireBulletPool(bulletPool);
		BattlePrefabs.WireExplosionPool(explosionPool);

		scene.tickSound = Build.Clip("tickSound");
		scene.alarmSound = Build.Clip("alarmSound");
		scene.cashCounterPrefab = BattlePrefabs.cashCounter;
		scene.cashBundlePrefab = BattlePrefabs.cashBundle;

		// The HUD: hidden until Scene.EnableUIText.
		scene.healthDisplayGT = HudText("Text_Life", 13.5f);
		scene.waveCountDisplayGT = HudText("Text_Wave", 12f);
		scene.cashGT = HudText("Text_Cash", 10.5f);
		scene.cashWidget = Build.Make("CashWidget", null, LEFT_COLUMN - 2.5f, 10.5f, 0);
		Build.Look(scene.cashWidget);
		// Where a tapped coin flies: the cash widget.
		scene.coinFinalPosition = Build.Make("CoinFinalPosition", null, LEFT_COLUMN - 2.5f, 10.5f, 0);

		// The countdown, shown while it runs.
		scene.timerGT = Build.Make("Timer", null, LEFT_COLUMN, 8, 0);
		Build.Text(scene.timerGT);
		scene.timerGT.SetActive(false);

		scene.field1 = Build.Mat("field1");
		scene.field1_topLayer = Build.Mat("field1_topLayer");
		scene.field2 = Build.Mat("field2");
		scene.field2_topLayer = Build.Mat("field2_topLayer");
		scene.field3 = Build.Mat("field3");
		scene.field3_topLayer = Build.Mat("field3_topLayer");
		scene.field4 = Build.Mat("field4");
		scene.field4_topLayer = Build.Mat("field4_topLayer");
		scene.field5 = Build.Mat("field5");
		scene.field5_topLayer = Build.Mat("field5_topLayer");
		scene.field6 = Build.Mat("field6");
		scene.field6_topLayer = Build.Mat("field6_topLayer");
		scene.field7 = Build.Mat("field7");
		scene.field7_topLayer = Build.Mat("field7_topLayer");
		scene.field8 = Build.Mat("field8");
		scene.field8_topLayer = Build.Mat("field8_topLayer");
		scene.field9 = Build.Mat("field9");

		Popups(scene);
	}

	static GameObject HudText(string name, float y)
	{
		GameObject go = Build.Make(name, null, LEFT_COLUMN, y, 0);
		Build.Text(go);
		go.renderer.enabled = false;
		return go;
	}

	/// <summary>
	/// The popups over the field: a message board (BG, Text), the final-wave alert, the officer
	/// of a won mission (Officer/BG_Officer, then SpeechBubble), the failed mission
	/// (MissionFailed) and the black background behind the last two. The officer and the failed
	/// mission slide up into view when they show (MoveAnObject).
	/// </summary>
	static void Popups(Scene scene)
	{
		scene.popUp = Build.Make("PopUp", null, 0, 0, -3);
		Build.Look(Build.Scale(Build.Make("BG", scene.popUp), 12, 5)).enabled = false;
		Build.Text(Build.Make("Text", scene.popUp, 0, 0, -0.1f)).gameObject.renderer.enabled = false;

		scene.finalWavePopUp = Build.Scale(Build.Make("FinalWavePopUp", null, 0, 4, -3), 12, 3);
		Build.Look(scene.finalWavePopUp).enabled = false;
		Animated(scene.finalWavePopUp, 2);
		Build.Sound(scene.finalWavePopUp, "finalWaveSound");

		scene.blackBG = Build.Scale(Build.Make("BlackBG", null, 0, 0, -4), 2 * 2 * CAMERA_SIZE, 2 * CAMERA_SIZE);
		Build.Look(scene.blackBG).enabled = false;

		scene.officerPopUp = SlidingPopUp("OfficerPopUp");
		GameObject officer = Build.Make("Officer", scene.officerPopUp, -4, 0, 0);
		GameObject bgOfficer = Build.Scale(Build.Make("BG_Officer", officer), 6, 10);
		Build.Look(bgOfficer);
		Animated(bgOfficer, 1.5f);
		GameObject speechBubble = Build.Scale(Build.Make("SpeechBubble", scene.officerPopUp, 5, 2, 0), 8, 5);
		Build.Look(speechBubble);
		Animated(speechBubble, 1);
		speechBubble.SetActive(false);

		scene.missionFailedPopUp = SlidingPopUp("MissionFailedPopUp");
		GameObject failed = Build.Scale(Build.Make("MissionFailed", scene.missionFailedPopUp), 14, 6);
		Build.Look(failed);
		Animated(failed, 1.5f);
	}

	/// <summary>
	/// A popup that starts below the screen, hidden, and slides up to the centre in a second when
	/// it is shown.
	/// </summary>
	static GameObject SlidingPopUp(string name)
	{
		GameObject go = Build.Make(name, null, 0, -2 * CAMERA_SIZE, -5);
		MoveAnObject move = go.AddComponent<MoveAnObject>();
		move.targetPosition = new Vector3(0, 0, -5);
		move.time = 1;
		go.SetActive(false);
		return go;
	}

	static Animation Animated(GameObject go, float clipLength)
	{
		Animation animation = go.AddComponent<Animation>();
		animation.clip = new AnimationClip(go.name + "Clip", clipLength);
		return animation;
	}

	/// <summary>
	/// WaveController with the fifteen enemy prefabs, the air-attack alert and its siren.
	/// </summary>
	static void MakeWaveController()
	{
		GameObject go = Build.Make("WaveController");
		Build.Sound(go, "airAttackSiren");
		WaveController waveController = go.AddComponent<WaveController>();
		BattlePrefabs.WireEnemies(waveController);

		waveController.airAttackPopUpGO = Build.Scale(Build.Make("AirAttackPopUp", null, 0, 8, -3), 12, 3);
		Build.Look(waveController.airAttackPopUpGO);
		waveController.airAttackPopUpGO.SetActive(false);
	}

	/// <summary>
	/// The little window that starts a fresh level 1 on a click (SceneInitializer); other levels
	/// and resumed ones start at once.
	/// </summary>
	static void StartWindow(Camera uiCamera)
	{
		SceneInitializer initializer = Build.Button<SceneInitializer>("StartWindow", null, 0, 0, 10, 6);
		initializer.transform.position = new Vector3(0, 0, -2);
		initializer.renderer.enabled = false;
		initializer.uiCamera = uiCamera;
	}

	/// <summary>
	/// An inventory board with the four towers the battle sells, each with its DragAndDropper
	/// (the tower prefab it drops) and InventoryDisplay (its enabled and disabled icons), and the
	/// board's menu button beneath it. The phone and the tablet boards are alike and in the same
	/// place; UIGoodies keeps the one the screen asks for.
	/// </summary>
	static GameObject Inventory(string boardName, string buttonName, out GameObject menuButton)
	{
		GameObject board = Build.Make(boardName, null, RIGHT_COLUMN, 1.5f, 0);
		menuButton = Build.Scale(Build.Make(buttonName, null, RIGHT_COLUMN, -12.5f, 0), 3, 2);
		Build.Look(menuButton, "MenuCloseButton");
		Build.Box(menuButton);

		Material menuCloseSkin = Build.Mat("MenuCloseButton");
		Material menuOpenSkin = Build.Mat("MenuOpenButton");
		string[] names = {
			Common.INVENTORY_GUN_BASIC2_NAME,
			Common.INVENTORY_CANON_BASIC2_NAME,
			Common.INVENTORY_MISSILE_LAUNCHER_BASIC_NAME,
			Common.INVENTORY_SLOW_TOWER_BASIC_NAME
		};
		for (int i = 0; i < names.Length; i++) {
			GameObject item = Build.Clickable(names[i], board, 0, 6 - 4 * i, 3.5f, 3.5f);
			Build.Sound(item);

			DragAndDropper dropper = item.AddComponent<DragAndDropper>();
			dropper.gunBasic2 = BattlePrefabs.Tower(Tower.TYPE11);
			dropper.canonBasic2 = BattlePrefabs.Tower(Tower.TYPE16);
			dropper.missileLauncherBasic = BattlePrefabs.Tower(Tower.TYPE21);
			dropper.slowTowerBasic = BattlePrefabs.Tower(Tower.TYPE26);
			dropper.menuOpenButton = menuButton;
			dropper.menuCloseButtonSkin = menuCloseSkin;
			dropper.menuOpenButtonSkin = menuOpenSkin;
			dropper.tickSound = Build.Clip("tickSound");
			dropper.towerInstallSound = Build.Clip("towerInstallSound");

			InventoryDisplay display = item.AddComponent<InventoryDisplay>();
			display.gunBasicEnabled_Material2 = Build.Mat("GunBasic2Enabled");
			display.gunBasicDisabled_Material2 = Build.Mat("GunBasic2Disabled");
			display.canonBasicEnabled_Material2 = Build.Mat("CanonBasic2Enabled");
			display.canonBasicDisabled_Material2 = Build.Mat("CanonBasic2Disabled");
			display.missileLauncherBasicEnabled_Material = Build.Mat("MissileLauncherEnabled");
			display.missileLauncherBasicDisabled_Material = Build.Mat("MissileLauncherDisabled");
			display.slowTowerBasicEnabled_Material = Build.Mat("SlowTowerEnabled");
			display.slowTowerBasicDisabled_Material = Build.Mat("SlowTowerDisabled");
		}
		return board;
	}

	/// <summary>
	/// Play (starts the next wave early), pause, fast forward and the options opener with its
	/// layout (Resume, Restart, Settings, MainMenu). Returns the pause button.
	/// </summary>
	static GameObject WaveButtons(Camera uiCamera)
	{
		Build.Button<PlayButton>("PlayButton", null, LEFT_COLUMN - 1.75f, -9, 3, 3);

		PauseButton pause = Build.Button<PauseButton>("PauseButton", null, LEFT_COLUMN + 1.75f, -9, 3, 3);
		pause.pauseButtonMaterial = pause.renderer.material;
		pause.playButtonMaterial = Build.Mat("PlayButtonSkin");

		FastForwardButton fastForward = Build.Button<FastForwardButton>("FastForwardButton", null, LEFT_COLUMN - 1.75f, -12.5f, 3, 3);
		fastForward.uiCamera = uiCamera;

		OptionsOpener options = Build.Button<OptionsOpener>("OptionsButton", null, LEFT_COLUMN + 1.75f, -12.5f, 3, 3);
		options.uiCamera = uiCamera;
		options.optionsLayout = BattlePrefabs.optionsLayout;

		return pause.gameObject;
	}

	/// <summary>
	/// BurningThingsManager with its fire and water prefabs and, per map, fires on some of the
	/// map's obstacles (LevelBlockHandler) and, on maps 5 and 6, water. Fire positions need a
	/// z other than 0.
	/// </summary>
	static void BurningThings()
	{
		BurningThingsManager manager = Build.Make("BurningThingsManager").AddComponent<BurningThingsManager>();
		manager.firePrefab1 = BattlePrefabs.fire1;
		manager.firePrefab2 = BattlePrefabs.fire2;
		manager.waterPrefab1 = BattlePrefabs.water1;
		manager.waterPrefab2 = BattlePrefabs.water2;
		manager.map1FirePos = Cells(4, 2, 9, 11, 14, 3);
		manager.map2FirePos = Cells(3, 12, 16, 1);
		manager.map3FirePos = Cells(3, 8, 12, 10, 15, 4);
		manager.map4FirePos = Cells(5, 2, 12, 12);
		manager.map5FirePos = Cells(6, 6, 12, 10);
		manager.map6FirePos = Cells(4, 5, 15, 13);
		manager.map7FirePos = Cells(9, 2, 10, 12);
		manager.map8FirePos = Cells(3, 10, 16, 4);
		manager.map9FirePos = Cells(13, 2, 14, 12);
		manager.map5WaterPos = Cells(9, 7, 10, 10);
		manager.map6WaterPos = Cells(8, 12, 12, 5);
	}

	/// <summary>
	/// The world centres of grid cells given as x, y pairs, at z 2.5.
	/// </summary>
	static Vector3[] Cells(params int[] xy)
	{
		Vector3[] cells = new Vector3[xy.Length / 2];
		for (int i = 0; i < cells.Length; i++) {
			cells[i] = new Vector3(
				(xy[2 * i] + 0.5f) * Radar.NATIVE_TO_GENERIC_RATIO_WIDTH - Radar.NATIVE_FIELD_WIDTH_HALF,
				(xy[2 * i + 1] + 0.5f) * Radar.NATIVE_TO_GENERIC_RATIO_HEIGHT - Radar.NATIVE_FIELD_HEIGHT_HALF,
				2.5f);
		}
		return cells;
	}
}
