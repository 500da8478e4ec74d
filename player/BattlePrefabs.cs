// The battle's prefabs, template objects outside any scene (Build.Prefab): the 18 towers, the
// upgrade panel, the bullets, the 15 enemies, the explosions, the coin a killed enemy drops with
// its price text, the cash counter, the options layout, fires and water. Made once and kept until
// the engine is reset; Ensure makes them again after that.
using System.Collections.Generic;
using UnityEngine;

public static class BattlePrefabs
{
	public static GameObject upgradePanel;
	public static GameObject cashCounter;
	public static GameObject cashBundle;
	public static GameObject optionsLayout;
	public static GameObject smallExplosion;
	public static GameObject bigExplosion;
	public static GameObject empSpark;
	public static GameObject empConnector;
	public static GameObject fire1;
	public static GameObject fire2;
	public static GameObject water1;
	public static GameObject water2;

	static readonly Dictionary<int, GameObject> towers = new Dictionary<int, GameObject>();
	static readonly Dictionary<int, GameObject> bullets = new Dictionary<int, GameObject>();
	static readonly Dictionary<int, GameObject> enemies = new Dictionary<int, GameObject>();

	/// <summary>
	/// The width and height of each tower type's range: the box its TowerRange notices enemies
	/// in. Short for the guns and flame throwers, whose bullets live a tenth of a second; long
	/// for the missiles and bombers, which fly for seconds.
	/// </summary>
	static readonly Dictionary<int, float> reach = new Dictionary<int, float> {
		{ 11, 4f }, { 12, 4.5f }, { 13, 5f },
		{ 14, 3.5f }, { 15, 4f },
		{ 16, 5f }, { 17, 5.5f }, { 18, 6f },
		{ 19, 6f }, { 20, 7f },
		{ 21, 6f }, { 22, 7f }, { 23, 8f },
		{ 24, 8f }, { 25, 9f },
		{ 26, 3.5f }, { 27, 4f }, { 28, 4.5f }
	};

	static readonly Dictionary<int, string> towerNames = new Dictionary<int, string> {
		{ 11, "GunBasic2_prefab" }, { 12, "GunMedium_prefab" }, { 13, "GunHeavy_prefab" },
		{ 14, "FlameThrowerMedium_prefab" }, { 15, "FlameThrowerHeavy_prefab" },
		{ 16, "CanonBasic2_prefab" }, { 17, "CanonMedium_prefab" }, { 18, "CanonHeavy_prefab" },
		{ 19, "BomberMedium_prefab" }, { 20, "BomberHeavy_prefab" },
		{ 21, "MissileLauncherBasic_prefab" }, { 22, "MissileLauncherMedium_prefab" }, { 23, "MissileLauncherHeavy_prefab" },
		{ 24, "S2AMedium_prefab" }, { 25, "S2AHeavy_prefab" },
		{ 26, "EMPBasic_prefab" }, { 27, "EMPMedium_prefab" }, { 28, "EMPHeavy_prefab" }
	};

	/// <summary>
	/// Names matter to Bullet and Enemy: the machine gun, canon, flame and EMP bullets stay
	/// unseen, and an EMP bullet drops shields instead of doing damage.
	/// </summary>
	static readonly Dictionary<int, string> bulletNames = new Dictionary<int, string> {
		{ 11, "Bullet_mg_prefab" }, { 14, "Bullet_ft_prefab" }, { 16, "Bullet_canon_prefab" },
		{ 19, "Bullet_bomber_prefab" }, { 21, "Bullet_ml_prefab" }, { 24, "Bullet_s2a_prefab" },
		{ 26, "Bullet_emp_Prefab" }
	};

	static readonly string[] enemyNames = {
		null, "HummerCream_prefab", "Truck1_prefab", "Truck2_prefab", "StrykerLight_prefab",
		"TankGreen_prefab", "Jeep_prefab", "TruckOpen_prefab", "TankBrown_prefab",
		"AircraftBrown_prefab", "AircraftBlue_prefab", "AircraftStealth_prefab", "HummerBlue_prefab",
		"StrykerHeavy_prefab", "Truck1Blue_prefab", "TankRed_prefab"
	};

	/// <summary>
	/// Makes the prefabs unless they are there: the first time, and again after Engine.Reset has
	/// destroyed them.
	/// </summary>
	public static void Ensure()
	{
		if (upgradePanel != null) {
			return;
		}
		upgradePanel = UpgradePanel();
		Explosions();
		Coin();
		cashCounter = Build.Prefab("CashCounter_prefab");
		Build.Sound(cashCounter);
		cashCounter.AddComponent<CashCounter>().audioClip = Build.Clip("cashCounterSound");
		optionsLayout = OptionsLayout();
		fire1 = Effect("Fire1_prefab");
		fire2 = Effect("Fire2_prefab");
		water1 = Effect("Water1_prefab");
		water2 = Effect("Water2_prefab");
		Bullets();
		Enemies();
		Towers();
	}

	public static GameObject Tower(int type)
	{
		return towers[type];
	}

	public static void WireCommonPrefabs(CommonPrefabs prefabs)
	{
		prefabs.gunBasic = towers[11];
		prefabs.gunMedium = towers[12];
		prefabs.gunHeavy = towers[13];
		prefabs.flameThrowerMedium = towers[14];
		prefabs.flameThrowerHeavy = towers[15];
		prefabs.canonBasic = towers[16];
		prefabs.canonMedium = towers[17];
		prefabs.canonHeavy = towers[18];
		prefabs.bomberMedium = towers[19];
		prefabs.bomberHeavy = towers[20];
		prefabs.mlBasic = towers[21];
		prefabs.mlMedium = towers[22];
		prefabs.mlHeavy = towers[23];
		prefabs.s2aMedium = towers[24];
		prefabs.s2aHeavy = towers[25];
		prefabs.empBasic = towers[26];
		prefabs.empMedium = towers[27];
		prefabs.empHeavy = towers[28];
	}

	/// <summary>
	/// bullet_type11 … bullet_type28: one prefab per family, shared by its tiers.
	/// </summary>
	public static void WireBulletPool(BulletPool pool)
	{
		for (int type = 11; type <= 28; type++) {
			Build.Set(pool, "bullet_type" + type, bullets[type]);
		}
	}

	public static void WireExplosionPool(ExplosionPool pool)
	{
		pool.empEnemyConnector = empConnector;
		pool.smallExplosion = smallExplosion;
		pool.bigExplosion = bigExplosion;
		pool.empSpark = empSpark;
	}

	/// <summary>
	/// enemyType1 … enemyType15.
	/// </summary>
	public static void WireEnemies(WaveController waveController)
	{
		for (int type = 1; type <= 15; type++) {
			Build.Set(waveController, "enemyType" + type, enemies[type]);
		}
	}

	/// <summary>
	/// UpgradePanel: UpgradeAndSellHandler with the two columns it fills (Title, Amount, Power,
	/// Reload), the two buttons it raycasts and the cross bars over an upgrade out of reach. It
	/// opens in the left column, over nothing else that takes clicks.
	/// </summary>
	static GameObject UpgradePanel()
	{
		GameObject panel = Build.Prefab("UpgradePanel");
		panel.transform.position = new Vector3(BattleScene.LEFT_COLUMN, -0.5f, -1);
		Build.Look(Build.Scale(Build.Make("Background", panel, 0, 0, 0.1f), 6, 10));
		panel.AddComponent<UpgradeAndSellHandler>();
		for (int column = 1; column <= 2; column++) {
			float y = column == 1 ? 2.5f : -2.5f;
			Build.Clickable("Button" + column, panel, 0, y, 5.5f, 4.5f);
			Build.Text(Build.Make("Title" + column, panel, 0, y + 1.5f, -0.1f));
			Build.Text(Build.Make("Amount" + column, panel, 0, y + 0.5f, -0.1f));
			Build.Text(Build.Make("Power" + column, panel, 0, y - 0.5f, -0.1f));
			Build.Text(Build.Make("Reload" + column, panel, 0, y - 1.5f, -0.1f));
			Build.Look(Build.Scale(Build.Make("CrossBar" + column, panel, 0, y, -0.2f), 5, 0.5f)).enabled = false;
		}
		return panel;
	}

	/// <summary>
	/// The explosions ExplosionPool sets off, its EMP sparks and the LineRenderer bolt Enemy
	/// draws from an EMP tower.
	/// </summary>
	static void Explosions()
	{
		smallExplosion = Effect("SmallExplosion_prefab");
		bigExplosion = Effect("BigExplosion_prefab");
		empSpark = Effect("EMP_Spark_prefab");
		empConnector = Build.Prefab("EMP_EnemyConnector_prefab");
		empConnector.AddComponent<LineRenderer>().material = Build.Mat("EMP_Bolt");
	}

	static GameObject Effect(string name)
	{
		GameObject effect = Build.Prefab(name);
		effect.AddComponent<ParticleRenderer>().material = Build.Mat(name);
		return effect;
	}

	/// <summary>
	/// The coin a killed enemy drops (CashBundle with its Coin child, a collider to tap and the
	/// sound of the tap) and the price text it shows when tapped (PriceDisplay).
	/// </summary>
	static void Coin()
	{
		GameObject priceDisplay = Build.Prefab("PriceDisplay_prefab");
		Build.Text(priceDisplay);
		priceDisplay.AddComponent<PriceDisplay>();

		cashBundle = Build.Prefab("CashBundle_prefab");
		Build.Box(cashBundle, 1.5f, 1.5f, 1);
		Build.Sound(cashBundle, "coinSound");
		cashBundle.AddComponent<CashBundle>().priceDisplayText = priceDisplay;
		Build.Look(Build.Scale(Build.Make("Coin", cashBundle), 1.2f, 1.2f));
	}

	/// <summary>
	/// The options screen OptionsOpener puts at (0, -6, -5): Resume (ResumeGame), Restart
	/// (NewGame, same difficulty), Settings (SettingsOpener) and MainMenu (MainMenuOpener).
	/// </summary>
	static GameObject OptionsLayout()
	{
		GameObject layout = Build.Prefab("OptionsLayout");
		Build.Look(Build.Scale(Build.Make("Background", layout, 0, 0, 0.1f), 20, 5));
		Build.Button<ResumeGame>("Resume", layout, -7.5f, 0, 4, 2.5f);
		Build.Button<NewGame>("Restart", layout, -2.5f, 0, 4, 2.5f);
		Build.Button<SettingsOpener>("Settings", layout, 2.5f, 0, 4, 2.5f);
		Build.Button<MainMenuOpener>("MainMenu", layout, 7.5f, 0, 4, 2.5f);
		return layout;
	}

	static void Bullets()
	{
		foreach (KeyValuePair<int, string> family in bulletNames) {
			GameObject bullet = Build.Prefab(family.Value);
			bullet.tag = "Bullet";
			Build.Look(bullet).enabled = false;
			Build.Box(bullet, 1, 1, 1, true);
			bullet.AddComponent<Bullet>();
			bullets[family.Key] = bullet;
		}
		// The higher tiers of a family shoot its first tier's bullet.
		for (int type = 12; type <= 28; type++) {
			if (!bulletNames.ContainsKey(type)) {
				bullets[type] = bullets[type - 1];
			}
		}
	}

	/// <summary>
	/// Enemy on a root tagged Enemy with a box the size of its sprite, the BODY the sprite sits
	/// on and the HealthBar it shrinks.
	/// </summary>
	static void Enemies()
	{
		for (int type = 1; type <= 15; type++) {
			GameObject enemy = Build.Prefab(enemyNames[type]);
			enemy.tag = "Enemy";
			Build.Box(enemy, 1.5f, 2.1f, 1);
			enemy.AddComponent<Enemy>();
			Build.Look(Build.Make("BODY", enemy), enemyNames[type]);
			Build.Look(Build.Scale(Build.Make("HealthBar", enemy, 0, 1.2f, -0.1f), 1.5f, 0.2f), "HealthBar");
			enemies[type] = enemy;
		}
	}

	/// <summary>
	/// The 18 towers, top tiers first so that each lower tier can point at its upgrades:
	/// upgradeTower is type + 1 and upgradeTowerAlternate type + 3 (11, 16 and 21 branch).
	/// </summary>
	static void Towers()
	{
		for (int type = 28; type >= 11; type--) {
			towers[type] = MakeTower(type);
		}
	}

	static bool IsTopTier(int type)
	{
		return type == 13 || type == 15 || type == 18 || type == 20 || type == 23 || type == 25 || type == 28;
	}

	static bool HasTwoUpgrades(int type)
	{
		return type == 11 || type == 16 || type == 21;
	}

	/// <summary>
	/// A tower: Tower and TowerHoarding2 on a root with a collider to tap; BASE/TOP/nozzle where
	/// the bullets leave (the flame throwers' flames under it); Range with TowerRange and a
	/// trigger of the tower's reach (tagged TowerRange on the EMP towers, whose bolt Enemy draws);
	/// under Range the plates shown when the tower is tapped. A plate opens the upgrade panel
	/// (UpgradeAndSell): SellPlate to sell, UpgradePlate1 (and UpgradePlate2 where the tower
	/// branches) to upgrade. The top tiers have no upgrade left: their sell plate sells at once
	/// (Sell) and their UpgradePlate1 is never shown.
	/// </summary>
	static GameObject MakeTower(int type)
	{
		GameObject tower = Build.Prefab(towerNames[type]);
		Build.Look(tower);
		Build.Box(tower, 1.2f, 1.6f, 1);
		Tower towerScript = tower.AddComponent<Tower>();
		towerScript.SetType(type);
		if (!IsTopTier(type)) {
			towerScript.upgradeTower = towers[type + 1];
		}
		if (HasTwoUpgrades(type)) {
			towerScript.upgradeTowerAlternate = towers[type + 3];
		}
		TowerHoarding2 hoarding = tower.AddComponent<TowerHoarding2>();
		hoarding.upgradeTextMaterial1_Enabled = Build.Mat("UpgradePlate1Enabled");
		hoarding.upgradeTextMateral1_Disabled = Build.Mat("UpgradePlate1Disabled");
		hoarding.upgradeTextMaterial2_Enabled = Build.Mat("UpgradePlate2Enabled");
		hoarding.upgradeTextMateral2_Disabled = Build.Mat("UpgradePlate2Disabled");

		GameObject towerBase = Build.Make("BASE", tower, 0, 0, -0.05f);
		Build.Look(towerBase);
		GameObject top = Build.Make("TOP", towerBase, 0, 0, -0.05f);
		Build.Look(top);
		GameObject nozzle = Build.Make("nozzle", top, 0, 0.4f, -0.05f);
		if (type == 14 || type == 15) {
			GameObject flame = Build.Make("FLAME FOR FLAME THROWER", nozzle);
			Build.Make("FT InnerCore", flame).AddComponent<ParticleRenderer>().enabled = false;
			Build.Make("FT OuterCore", flame).AddComponent<ParticleRenderer>().enabled = false;
		}

		GameObject range = Build.Make("Range", tower, 0, 0, -0.2f);
		if (type >= 26) {
			range.tag = "TowerRange";
		}
		Build.Look(range).enabled = false;
		Build.Box(range, reach[type], reach[type], 1, true);
		range.AddComponent<TowerRange>().parentCube = tower;

		GameObject sellPlate = Plate("SellPlate", range, 0, -1.4f);
		if (IsTopTier(type)) {
			sellPlate.AddComponent<Sell>();
		} else {
			Upgrading(sellPlate, UpgradeAndSell.SELL);
		}
		GameObject upgradePlate1 = Plate("UpgradePlate1", range, HasTwoUpgrades(type) ? -0.7f : 0, 1.4f);
		if (!IsTopTier(type)) {
			Upgrading(upgradePlate1, HasTwoUpgrades(type) ? UpgradeAndSell.TWO_UPGRADE : UpgradeAndSell.ONE_UPGRADE);
		}
		if (HasTwoUpgrades(type)) {
			Upgrading(Plate("UpgradePlate2", range, 0.7f, 1.4f), UpgradeAndSell.TWO_UPGRADE);
		}
		return tower;
	}

	static GameObject Plate(string name, GameObject range, float x, float y)
	{
		GameObject plate = Build.Scale(Build.Make(name, range, x, y, -0.1f), 1.2f, 0.7f);
		Build.Look(plate).enabled = false;
		Build.Box(plate);
		return plate;
	}

	static void Upgrading(GameObject plate, int upgradeType)
	{
		UpgradeAndSell upgradeAndSell = plate.AddComponent<UpgradeAndSell>();
		upgradeAndSell.upgradeType = upgradeType;
		upgradeAndSell.upgradePanel_prefab = upgradePanel;
	}
}
