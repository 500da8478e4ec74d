/*
 * Converts game events into money changes on ScoreBoard: enemy kills credit a per-type reward,
 * tower purchases debit the tower's list price, and sales credit a depreciated sum. Enemy and
 * Tower type ids are matched against the price fields through if/else chains, and -1 marks a type
 * with no price. HasBalanceToPurchaseTower and PurchaseTower both read GetTowerPrice, so a check
 * and the charge that follows it use the same number. The price fields are public static and not
 * readonly, so other code can change them at run time.
 */
using UnityEngine;

public class Accountant {
	
	public static int PRICE_ENEMY_TYPE6 = 20;//slow aerial
	public static int PRICE_ENEMY_TYPE1 = 60;//invisible terrestial
	public static int PRICE_ENEMY_TYPE12 = 150;//fast invisible terrestial
	public static int PRICE_ENEMY_TYPE7 = 250;//fast aerial
	public static int PRICE_ENEMY_TYPE2 = 400;//normal terrestial
	public static int PRICE_ENEMY_TYPE14 = 1000;//invisible fast aerial
	public static int PRICE_ENEMY_TYPE4 = 2000;//fatty aerial
	public static int PRICE_ENEMY_TYPE3 = 2800;//tanky terrestial
	public static int PRICE_ENEMY_TYPE13 = 3400;//fast tanky terrestial
	public static int PRICE_ENEMY_TYPE5 = 4400;//armored aerial
	public static int PRICE_ENEMY_TYPE15 = 5500;//tanky aerial
	public static int PRICE_ENEMY_TYPE8 = 10000;//boss
	
	public static int PRICE_ENEMY_TYPE9 = 500;//m1
	public static int PRICE_ENEMY_TYPE10 = 1000;//m2
	public static int PRICE_ENEMY_TYPE11 = 1500;//m3
	
	
	
	public static int PRICE_TOWER_TYPE1 = 100;//wall
	public static int PRICE_TOWER_TYPE2 = 300;//swirlPoint
	public static int PRICE_TOWER_TYPE3 = 100;//damageBoosterTower
	public static int PRICE_TOWER_TYPE4 = 150;//slowBoosterTower
	public static int PRICE_TOWER_TYPE5 = 400;//daggerTower
	public static int PRICE_TOWER_TYPE6 = 600;//dartTower
	public static int PRICE_TOWER_TYPE11 = 100;//blade tower
	public static int PRICE_TOWER_TYPE12 = 500;//big blade tower
	public static int PRICE_TOWER_TYPE13 = 2000;//sonic blade tower
	public static int PRICE_TOWER_TYPE14 = 15000;//awakened tower
	public static int PRICE_TOWER_TYPE15 = 30000;//primordial tower
	public static int PRICE_TOWER_TYPE16 = 400;//dart tower
	public static int PRICE_TOWER_TYPE17 = 4000;//poison dart tower
	public static int PRICE_TOWER_TYPE18 = 20000;//sumthin sumthin dart damage 1st upgrade
	public static int PRICE_TOWER_TYPE19 = 40000;//sumthin sumthin dart damage 1st upgrade
	public static int PRICE_TOWER_TYPE20 = 60000;//unicorn tower
	public static int PRICE_TOWER_TYPE21 = 1000;//ice tower
	public static int PRICE_TOWER_TYPE22 = 10000;//temple of ice
	public static int PRICE_TOWER_TYPE23 = 50000;//slaughter tower
	public static int PRICE_TOWER_TYPE24 = 5000;//mine
	public static int PRICE_TOWER_TYPE25 = 25000;//nuke
	public static int PRICE_TOWER_TYPE26 = 1500;//boilling_oil_upgrade
	public static int PRICE_TOWER_TYPE27 = 2000;//post_fire_tabocco_chewing
	public static int PRICE_TOWER_TYPE28 = 2500;//tar_burn
	
	/// <summary>
	/// Share of the summed purchase price returned on sale; GetTowerPriceForSale multiplies by it
	/// and truncates, e.g. (30000 + 15000) * 0.6 = 27000 for Tower.TYPE15.
	/// </summary>
	private static float DEPRECIATION_FACTOR = 0.6f;
	
	/// <summary>
	/// Counts every call as a kill, even for a type id with no branch below; only matched types add
	/// a reward. Each match credits the same amount to both the redeemable and the non-redeemable
	/// temporary balances, e.g. Enemy.TYPE8 adds 10000 to each.
	/// </summary>
	public static void EnemyDied(int enemyType)
	{
		ScoreBoard.enemiesKilled++;
		if(enemyType == Enemy.TYPE1)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE1);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE1);
		}else if(enemyType == Enemy.TYPE2)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE2);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE2);
		}else if(enemyType == Enemy.TYPE3)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE3);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE3);
		}else if(enemyType == Enemy.TYPE4)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE4);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE4);
		}else if(enemyType == Enemy.TYPE5)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE5);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE5);
		}else if(enemyType == Enemy.TYPE6)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE6);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE6);
		}else if(enemyType == Enemy.TYPE7)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE7);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE7);
		}else if(enemyType == Enemy.TYPE8)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE8);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE8);
		}else if(enemyType == Enemy.TYPE9)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE9);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE9);
		}else if(enemyType == Enemy.TYPE10)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE10);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE10);
		}else if(enemyType == Enemy.TYPE11)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE11);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE11);
		}else if(enemyType == Enemy.TYPE12)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE12);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE12);
		}else if(enemyType == Enemy.TYPE13)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE13);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE13);
		}else if(enemyType == Enemy.TYPE14)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE14);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE14);
		}else if(enemyType == Enemy.TYPE15)
		{
			ScoreBoard.ModifyTemporaryBankBalance(PRICE_ENEMY_TYPE15);
			ScoreBoard.ModifyTemporaryBankBalanceNonRedeemable(PRICE_ENEMY_TYPE15);
		}
	}
	
	/// <summary>
	/// The enemy type is ignored; every escape just bumps the ScoreBoard counter and changes no
	/// money.
	/// </summary>
	public static void EnemyEscaped(int enemyType)
	{
		ScoreBoard.IncrementEnemiesEscaped();
	}
	
	/// <summary>
	/// Debits by passing the negated price. No balance test happens here; HasBalanceToPurchaseTower
	/// is the separate check, and it rejects the -1 price that GetTowerPrice returns for an unknown
	/// type.
	/// </summary>
	public static void PurchaseTower(int towerType)
	{
		ScoreBoard.ModifyTemporaryBankBalance(-GetTowerPrice(towerType));
	}
	
	public static bool HasBalanceToPurchaseTower(int type)
	{
		// Spendable money is the banked balance plus the pending temporary balance, e.g. 250
		// banked and 100 temporary gives 350: enough for Tower.TYPE2 at 300 but not for
		// Tower.TYPE5 at 400.
		int curBal = ScoreBoard.GetBankBalance() + ScoreBoard.tempBankBalance;
		int towerPrice = GetTowerPrice(type);
		
		// A -1 price means the type has no entry, so it is never purchasable whatever the balance.
		if(towerPrice != -1)
		{
			if(curBal >= towerPrice)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Credits the depreciated value from GetTowerPriceForSale, not the list price.
	/// </summary>
	public static void SellTower(int towerType)
	{
		ScoreBoard.ModifyTemporaryBankBalance(GetTowerPriceForSale(towerType));
	}
	
	/// <summary>
	/// Maps a Tower type id to its list price by sequential equality tests; the first match wins,
	/// and a type matching none keeps the -1 sentinel. Only the single tier's own price is
	/// returned, whereas the sale value can add earlier tiers.
	/// </summary>
	public static int GetTowerPrice(int type)
	{
		int price = -1;
		if(type == Tower.TYPE1)
		{
			price = PRICE_TOWER_TYPE1;
		}else if(type == Tower.TYPE2)
		{
			price = PRICE_TOWER_TYPE2;
		}else if(type == Tower.TYPE3)
		{
			price = PRICE_TOWER_TYPE3;
		}else if(type == Tower.TYPE4)
		{
			price = PRICE_TOWER_TYPE4;
		}else if(type == Tower.TYPE5)
		{
			price = PRICE_TOWER_TYPE5;
		}else if(type == Tower.TYPE6)
		{
			price = PRICE_TOWER_TYPE6;
		}else if(type == Tower.TYPE11)
		{
			price = PRICE_TOWER_TYPE11;
		}else if(type == Tower.TYPE12)
		{
			price = PRICE_TOWER_TYPE12;
		}else if(type == Tower.TYPE13)
		{
			price = PRICE_TOWER_TYPE13;
		}else if(type == Tower.TYPE14)
		{
			price = PRICE_TOWER_TYPE14;
		}else if(type == Tower.TYPE15)
		{
			price = PRICE_TOWER_TYPE15;
		}else if(type == Tower.TYPE16)
		{
			price = PRICE_TOWER_TYPE16;
		}else if(type == Tower.TYPE17)
		{
			price = PRICE_TOWER_TYPE17;
		}else if(type == Tower.TYPE18)
		{
			price = PRICE_TOWER_TYPE18;
		}else if(type == Tower.TYPE19)
		{
			price = PRICE_TOWER_TYPE19;
		}else if(type == Tower.TYPE20)
		{
			price = PRICE_TOWER_TYPE20;
		}else if(type== Tower.TYPE21)
		{
			price = PRICE_TOWER_TYPE21;
		}else if(type== Tower.TYPE22)
		{
			price = PRICE_TOWER_TYPE22;
		}else if(type== Tower.TYPE23)
		{
			price = PRICE_TOWER_TYPE23;
		}
		else if(type== Tower.TYPE24)
		{
			price = PRICE_TOWER_TYPE24;
		}
		else if(type== Tower.TYPE25)
		{
			price = PRICE_TOWER_TYPE25;
		}else if(type == Tower.TYPE26)
		{
			price = PRICE_TOWER_TYPE26;
		}else if(type == Tower.TYPE27)
		{
			price = PRICE_TOWER_TYPE27;
		}else if(type == Tower.TYPE28)
		{
			price = PRICE_TOWER_TYPE28;
		}
		return price;
	}
	
	public static int GetTowerPriceForSale(int type)
	{
		// Starts at -1, so a type with no branch here ends as (int)(-1 * 0.6) = 0 after truncation
		// toward zero and credits nothing.
		int price = -1;
		
		if(type == Tower.TYPE11)
		{
			price = PRICE_TOWER_TYPE11;
		}else if(type == Tower.TYPE12)
		{
			price = PRICE_TOWER_TYPE12;
		}else if(type == Tower.TYPE13)
		{
			// An upgraded tier adds the price of the tier it was built from: (2000 + 500) * 0.6 =
			// 1500 for Tower.TYPE13.
			price = PRICE_TOWER_TYPE13 +
				PRICE_TOWER_TYPE12;
		}else if(type == Tower.TYPE14)
		{
			price = PRICE_TOWER_TYPE14;
		}else if(type == Tower.TYPE15)
		{
			price = PRICE_TOWER_TYPE15 +
				PRICE_TOWER_TYPE14;
		}else if(type == Tower.TYPE16)
		{
			price = PRICE_TOWER_TYPE16;
		}else if(type == Tower.TYPE17)
		{
			price = PRICE_TOWER_TYPE17;
		}else if(type == Tower.TYPE18)
		{
			price = PRICE_TOWER_TYPE18 +
				PRICE_TOWER_TYPE17;
		}else if(type == Tower.TYPE19)
		{
			price = PRICE_TOWER_TYPE19;
		}else if(type == Tower.TYPE20)
		{
			price = PRICE_TOWER_TYPE20 +
				PRICE_TOWER_TYPE19;
		}else if(type== Tower.TYPE21)
		{
			price = PRICE_TOWER_TYPE21;
		}else if(type== Tower.TYPE22)
		{
			price = PRICE_TOWER_TYPE22;
		}else if(type== Tower.TYPE23)
		{
			price = PRICE_TOWER_TYPE23 + PRICE_TOWER_TYPE22;
		}
		else if(type== Tower.TYPE24)
		{
			price = PRICE_TOWER_TYPE24;
		}
		else if(type== Tower.TYPE25)
		{
			price = PRICE_TOWER_TYPE25 + PRICE_TOWER_TYPE24;
		}else if(type == Tower.TYPE26)
		{
			price = PRICE_TOWER_TYPE26;
		}else if(type == Tower.TYPE27)
		{
			price = PRICE_TOWER_TYPE27 + PRICE_TOWER_TYPE26;
		}else if(type == Tower.TYPE28)
		{
			// Three tiers are summed here: (2500 + 2000 + 1500) * 0.6 = 3600.
			price = PRICE_TOWER_TYPE28 + PRICE_TOWER_TYPE27 + PRICE_TOWER_TYPE26;
		}
		// The float product is cast to int, which drops any fraction; e.g. Tower.TYPE16 sells for
		// 400 * 0.6 = 240.
		return (int)(price * DEPRECIATION_FACTOR);
	}
}
