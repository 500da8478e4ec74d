/*
 * Carries one game event: an integer type code from the constants below plus optional data fields,
 * read and set through plain properties. Which fields matter depends on the type; any field left
 * unset keeps its default of zero, or Vector3.zero for the position.
 */
using UnityEngine;

public class Event_EVRAREX 
{
	/// <summary>
	/// Codes run from 1 to 14, so a new event whose type is never set has code 0 and matches none
	/// of them.
	/// </summary>
	public static int TOWER_ADDED = 1;
	public static int TOWER_UPGRADED = 2;
	public static int TOWER_REMOVED = 3;
	public static int PATH_MODIFIED = 4;
	public static int LEVEL_CHANGED = 5;
	public static int LEVEL_UNLOCKED = 6;
	public static int WAVE_CHANGED = 7;
	public static int LIFE_LOST = 8;
	public static int CASH_RECEIVED = 9;
	public static int SCENE_CONTROLLER_LOADED = 10;
	public static int CASH_NONREDEEMABLE_RECEIVED = 11;
	public static int DIFFICULTY = 12;
	public static int BEST_SCORE_UPDATED = 13;
	public static int MEDALS_EARNED = 14;
	
	private int iType; 				//the type of event (see above)
	private int iTowerType;
	private int iTowerUpgradeType;
	private Vector3 iPosition;		//the location (if there is one)
	private int iLevel;				//placeholder for level data1
	private int imapNumber;				//placeholder for level data2
	private int iDifficulty;		//placeholder for the current difficulty state
	private int iWave;				//and the current wave number...
	private int iLife;
	private int iCash;
	/// <summary>
	/// Extra integer with no fixed meaning in this class.
	/// </summary>
	private int iData;
	
	public int type
	{
		get {return iType;}
		set {iType = value;}
	}
	
	public int towerType
	{
		get {return iTowerType;}
		set {iTowerType = value;}
	}

	public int towerUpgradeType
	{
		get {return iTowerUpgradeType;}
		set {iTowerUpgradeType = value;}
	}
	
	public Vector3 position
	{
		get {return iPosition;}
		set {iPosition = value;}
	}
	
	public int level
	{
		get {return iLevel;}
		set {iLevel = value;}
	}
	
	public int mapNumber
	{
		get {return imapNumber;}
		set {imapNumber = value;}
	}
	
	public int difficulty
	{
		get {return iDifficulty;}
		set {iDifficulty = value;}
	}
	
	public int wave
	{
		get {return iWave;}
		set {iWave = value;}
	}
	
	public int life
	{
		get {return iLife;}
		set {iLife = value;}
	}
	
	public int cash
	{
		get {return iCash;}
		set {iCash = value;}
	}
	
	public int data
	{
		get {return iData;}
		set {iData = value;}
	}
}
