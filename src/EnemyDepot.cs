/*
 * Keeps the enemy stat tables as static fields: a fixed base strength per kind, a current strength
 * per kind, and a speed per kind. Initialize(level, difficulty) picks difficulty_factor and the
 * MIN/MAX_STRENGTH bounds, then calls AdjustEnemyStrength, which rebuilds the current strengths
 * from the fixed bases. Because the rebuild always starts from the fixed values, calling
 * Initialize again does not stack scaling. The other private helpers change strengths or speeds in
 * other ways when they are called.
 */
using UnityEngine;

public class EnemyDepot : MonoBehaviour {
    /// <summary>
    /// Base strengths; the code here never writes them, so scaling always starts from these.
    /// </summary>
    public static int FIXED_STRENGTH_JEEP = 18;
    public static int FIXED_STRENGTH_HUMMER_CREAM = 40;
    public static int FIXED_STRENGTH_HUMMER_BLUE = 80;
    public static int FIXED_STRENGTH_TRUCK_OPEN = 352;
    public static int FIXED_STRENGTH_AIRCRAFT_BROWN = 200;
    public static int FIXED_STRENGTH_TRUCK1 = 1056;
    public static int FIXED_STRENGTH_TRUCK1_BLUE = 3168;
    public static int FIXED_STRENGTH_STRYKER_LIGHT = 9504;
    public static int FIXED_STRENGTH_TRUCK2 = 29160;
    public static int FIXED_STRENGTH_AIRCRAFT_BLUE = 600;
    public static int FIXED_STRENGTH_STRYKER_HEAVY = 25000;
    public static int FIXED_STRENGTH_TANK_GREEN = 109090;
    public static int FIXED_STRENGTH_TANK_RED = 180280;
    public static int FIXED_STRENGTH_AIRCRAFT_STEALTH = 3000;
    public static int FIXED_STRENGTH_TANK_BROWN = 257272;

    /// <summary>
    /// Current strengths, rewritten by AdjustEnemyStrength and by the private helpers below.
    /// </summary>
    public static int STRENGTH_JEEP = 18;
    public static int STRENGTH_HUMMER_CREAM = 40;
    public static int STRENGTH_HUMMER_BLUE = 80;
    public static int STRENGTH_TRUCK_OPEN = 352;
    public static int STRENGTH_AIRCRAFT_BROWN = 200;
    public static int STRENGTH_TRUCK1 = 1056;
    public static int STRENGTH_TRUCK1_BLUE = 3168;
    public static int STRENGTH_STRYKER_LIGHT = 9504;
    public static int STRENGTH_TRUCK2 = 29160;
    public static int STRENGTH_AIRCRAFT_BLUE = 600;
    public static int STRENGTH_STRYKER_HEAVY = 25000;
    public static int STRENGTH_TANK_GREEN = 109090;
    public static int STRENGTH_TANK_RED = 180280;
    public static int STRENGTH_AIRCRAFT_STEALTH = 3000;
    public static int STRENGTH_TANK_BROWN = 257272;

    public static float SPEED_JEEP = 1.8f;
    public static float SPEED_HUMMER_CREAM = 1.7f;
    public static float SPEED_HUMMER_BLUE = 2.2f;
    public static float SPEED_TRUCK_OPEN = 1.5f;
    public static float SPEED_AIRCRAFT_BROWN = 4;
    public static float SPEED_TRUCK1 = 1.5f;
    public static float SPEED_TRUCK1_BLUE = 1.5f;
    public static float SPEED_STRYKER_LIGHT = 1.5f;
    public static float SPEED_TRUCK2 = 1.2f;
    public static float SPEED_AIRCRAFT_BLUE = 4;
    public static float SPEED_STRYKER_HEAVY = 2.2f;
    public static float SPEED_TANK_GREEN = 1.1f;
    public static float SPEED_TANK_RED = 1.1f;
    public static float SPEED_TANK_BROWN = 1.1f;
    public static float SPEED_AIRCRAFT_STEALTH = 6;

    /// <summary>
    /// Multiplier applied to most base strengths; set only by Initialize in this class.
    /// </summary>
    public static float difficulty_factor;

    public static float MAX_STRENGTH = 0.9f;
    public static float MIN_STRENGTH = 0.1f;

    void Start() {
        
    }

    void Update() {
    }

    /// <summary>
    /// difficulty_factor always starts at 0.3 and is raised to MIN_STRENGTH when that is higher.
    /// Level 9 on easy, medium or hard gives 0.4, 0.5 or 0.6. Every other level keeps MIN 0.1, so
    /// the factor stays 0.3. A difficulty that matches none of the three constants keeps the
    /// defaults.
    /// </summary>
    internal static void Initialize(int level, int difficulty) {
        difficulty_factor = 0.3f;
        MIN_STRENGTH = 0.1f;
        MAX_STRENGTH = 0.8f;

        if (level == 9) {
            if (difficulty == Common.DIFFICULTY_EASY) {
                MIN_STRENGTH = 0.4f;
                MAX_STRENGTH = 0.9f;
            }
            else if (difficulty == Common.DIFFICULTY_MEDIUM) {
                MIN_STRENGTH = 0.5f;
                MAX_STRENGTH = 1.1f;
            }
            else if (difficulty == Common.DIFFICULTY_HARD) {
                MIN_STRENGTH = 0.6f;
                MAX_STRENGTH = 1.2f;
            }
        }
        else if ((level == 7 || level == 8) && difficulty == Common.DIFFICULTY_HARD) {
            MAX_STRENGTH = 0.8f;
        }
        else {
            if (difficulty == Common.DIFFICULTY_EASY) {
                MAX_STRENGTH = 0.4f;
            }
            else if (difficulty == Common.DIFFICULTY_MEDIUM) {
                MAX_STRENGTH = 0.6f;
            }
            else if (difficulty == Common.DIFFICULTY_HARD) {
                MAX_STRENGTH = 0.7f;
            }
        }

        if (difficulty_factor < MIN_STRENGTH) {
            difficulty_factor = MIN_STRENGTH;
        }

        AdjustEnemyStrength();
    }

    /// <summary>
    /// Jeep and cream hummer stay at base strength; every other kind is base times the factor,
    /// truncated toward zero. At 0.3, blue hummer gives (int)24 = 24 and open truck gives (int)(352
    /// * 0.3) = (int)105.6 = 105. Air kinds use the same factor through a separate variable.
    /// </summary>
    public static void AdjustEnemyStrength() {
        float levelFactor = difficulty_factor;
        float airLevelFactor = difficulty_factor;

        STRENGTH_JEEP = FIXED_STRENGTH_JEEP;
        STRENGTH_HUMMER_CREAM = FIXED_STRENGTH_HUMMER_CREAM;
        STRENGTH_HUMMER_BLUE = (int)(FIXED_STRENGTH_HUMMER_BLUE * levelFactor);

        STRENGTH_TRUCK_OPEN = (int)(FIXED_STRENGTH_TRUCK_OPEN * levelFactor);
        STRENGTH_TRUCK1 = (int)(FIXED_STRENGTH_TRUCK1 * levelFactor);
        STRENGTH_TRUCK1_BLUE = (int)(FIXED_STRENGTH_TRUCK1_BLUE * levelFactor);
        STRENGTH_STRYKER_LIGHT = (int)(FIXED_STRENGTH_STRYKER_LIGHT * levelFactor);

        STRENGTH_TRUCK2 = (int)(FIXED_STRENGTH_TRUCK2 * levelFactor);
        STRENGTH_STRYKER_HEAVY = (int)(FIXED_STRENGTH_STRYKER_HEAVY * levelFactor);

        STRENGTH_TANK_GREEN = (int)(FIXED_STRENGTH_TANK_GREEN * levelFactor);
        STRENGTH_TANK_RED = (int)(FIXED_STRENGTH_TANK_RED * levelFactor);
        STRENGTH_TANK_BROWN = (int)(FIXED_STRENGTH_TANK_BROWN * levelFactor);

        STRENGTH_AIRCRAFT_BROWN = (int)(FIXED_STRENGTH_AIRCRAFT_BROWN * airLevelFactor);
        STRENGTH_AIRCRAFT_BLUE = (int)(FIXED_STRENGTH_AIRCRAFT_BLUE * airLevelFactor);
        STRENGTH_AIRCRAFT_STEALTH = (int)(FIXED_STRENGTH_AIRCRAFT_STEALTH * airLevelFactor);
    }

    /// <summary>
    /// Unlike AdjustEnemyStrength, this multiplies the current values, so it compounds with
    /// whatever was set before; only blue hummer starts from its base. At level 9 with factor 0.3,
    /// ground gets 1.5 * 0.3 = 0.45 (open truck 105 becomes 47) and air gets 1.0 + 0.3 = 1.3.
    /// </summary>
    private static void InflatedPriceStrategy(int level, int difficulty) {
        float levelFactor = GetLevelFactor(level) * difficulty_factor;
        float airLevelFactor = GetAirLevelFactor(level) + difficulty_factor;

        Debug.Log("###### Selected Level:" + level + "Difficulty:" + difficulty + ", Difficulty Factor:" + difficulty_factor + ", Level Factor:" + levelFactor + ", Air Level Factor:" + airLevelFactor);

        STRENGTH_HUMMER_BLUE = (int)(FIXED_STRENGTH_HUMMER_BLUE * levelFactor);
        STRENGTH_TRUCK_OPEN = (int)(STRENGTH_TRUCK_OPEN * levelFactor);
        STRENGTH_TRUCK1 = (int)(STRENGTH_TRUCK1 * levelFactor);
        STRENGTH_TRUCK1_BLUE = (int)(STRENGTH_TRUCK1_BLUE * levelFactor);
        STRENGTH_STRYKER_LIGHT = (int)(STRENGTH_STRYKER_LIGHT * levelFactor);
        STRENGTH_TRUCK2 = (int)(STRENGTH_TRUCK2 * levelFactor);
        STRENGTH_STRYKER_HEAVY = (int)(STRENGTH_STRYKER_HEAVY * levelFactor);

        STRENGTH_TANK_GREEN = (int)(STRENGTH_TANK_GREEN * levelFactor);
        STRENGTH_TANK_RED = (int)(STRENGTH_TANK_RED * levelFactor);
        STRENGTH_TANK_BROWN = (int)(STRENGTH_TANK_BROWN * levelFactor);

        STRENGTH_AIRCRAFT_BROWN = (int)(STRENGTH_AIRCRAFT_BROWN * airLevelFactor);
        STRENGTH_AIRCRAFT_BLUE = (int)(STRENGTH_AIRCRAFT_BLUE * airLevelFactor);
        STRENGTH_AIRCRAFT_STEALTH = (int)(STRENGTH_AIRCRAFT_STEALTH * airLevelFactor);
    }

    private static float GetLevelFactor(int level) {
        if (level == 9) {
            return 1.5f;
        }
        else {
            return 1.0f;
        }
    }

    private static float GetLevelDifficultyFactor(int level) {
        return 0.2f;
    }

    private static float GetAirLevelFactor(int level) {
        return 1.0f;
    }

    /// <summary>
    /// Overwrites four ground strengths and speeds with literal values, replacing any scaling from
    /// Initialize.
    /// </summary>
    private static void RoboDefenseConfiguration() {
        STRENGTH_JEEP = 20;
        STRENGTH_HUMMER_CREAM = 40;
        STRENGTH_HUMMER_BLUE = 30;

        STRENGTH_TRUCK_OPEN = 100;

        SPEED_JEEP = 2;
        SPEED_HUMMER_CREAM = 1.8f;
        SPEED_HUMMER_BLUE = 2.5f;
        SPEED_TRUCK_OPEN = 1.5f;
    }
}
