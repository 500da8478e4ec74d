using UnityEngine;

/// <summary>
/// The two wave sets of the open maps, computed from the wave number. Wave i brings enemies of
/// land tier i * 12 / waves.Length (the land types from weak to strong, ranked by the rewards in
/// Accountant), in groups that grow with i, and every few waves a group of aircraft (types 9, 10
/// and 11, weak to strong over the waves).
/// </summary>
public class OpenMapWave {

	/// <summary>
	/// Land types from weak to strong: reward 20, 60, 150, 250, 400, 1000, 2000, 2800, 3400, 4400,
	/// 5500 and 10000.
	/// </summary>
	public static int[] LAND_TYPES = { Enemy.TYPE6, Enemy.TYPE1, Enemy.TYPE12, Enemy.TYPE7,
		Enemy.TYPE2, Enemy.TYPE14, Enemy.TYPE4, Enemy.TYPE3,
		Enemy.TYPE13, Enemy.TYPE5, Enemy.TYPE15, Enemy.TYPE8 };

	/// <summary>
	/// Aircraft from weak to strong: reward 500, 1000 and 1500.
	/// </summary>
	public static int[] AIR_TYPES = { Enemy.TYPE9, Enemy.TYPE10, Enemy.TYPE11 };

	/// <summary>
	/// Set 1. Wave i: 4 + i / 4 enemies of its tier, led from tier 1 on by half as many of the tier
	/// below; every fifth wave (4, 9, 14, ...) ends with 2 + i / 20 aircraft. Wave 0 is four jeeps.
	/// </summary>
	public static void Map4(ref Wave[] waves) {
		for(int i = 0; i < waves.Length; i++) {
			int tier = i * LAND_TYPES.Length / waves.Length;
			int count = 4 + i / 4;
			bool hasEscort = tier > 0;
			bool hasAircraft = i % 5 == 4;

			int groupCount = 1;
			if(hasEscort) {
				groupCount++;
			}
			if(hasAircraft) {
				groupCount++;
			}

			waves[i] = new Wave(groupCount);
			if(hasEscort) {
				waves[i].CreateEnemyGroup(LAND_TYPES[tier - 1], count / 2, 0.8f);
			}
			waves[i].CreateEnemyGroup(LAND_TYPES[tier], count, 1f);
			if(hasAircraft) {
				waves[i].CreateEnemyGroup(AIR_TYPES[i * AIR_TYPES.Length / waves.Length], 2 + i / 20, 1.5f);
			}
		}
	}

	/// <summary>
	/// Set 2. Wave i: 3 + i / 3 enemies of its tier at a wider spacing, followed from tier 2 on by
	/// a fast pack of half as many of the type two tiers below; every sixth wave (5, 11, 17, ...)
	/// starts with 1 + i / 16 aircraft. Wave 0 is three jeeps.
	/// </summary>
	public static void Map5(ref Wave[] waves) {
		for(int i = 0; i < waves.Length; i++) {
			int tier = i * LAND_TYPES.Length / waves.Length;
			int count = 3 + i / 3;
			bool hasPack = tier > 1;
			bool hasAircraft = i % 6 == 5;

			int groupCount = 1;
			if(hasPack) {
				groupCount++;
			}
			if(hasAircraft) {
				groupCount++;
			}

			waves[i] = new Wave(groupCount);
			if(hasAircraft) {
				waves[i].CreateEnemyGroup(AIR_TYPES[i * AIR_TYPES.Length / waves.Length], 1 + i / 16, 2f);
			}
			waves[i].CreateEnemyGroup(LAND_TYPES[tier], count, 1.2f);
			if(hasPack) {
				waves[i].CreateEnemyGroup(LAND_TYPES[tier - 2], count / 2, 0.5f);
			}
		}
	}
}
