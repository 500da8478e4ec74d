using UnityEngine;

/// <summary>
/// The edition this build is: the free, non-web, non-testing one. Nothing sets these but MenuScript,
/// which decides isTablet from the screen.
/// </summary>
public class EVRAREXVariables {
	
	public static bool isTablet = false;
	public static bool isWeb = false;
	public static bool isPaidVersion = false;
	public static bool isTesting = false;
	public static bool resetDatabase = false;
	
	// Store pages of the two editions.
	public static string evrarexPaid_url = "http://www.example.com/store/fullgame";
	public static string evrarexFree_url = "http://www.example.com/store/freegame";
}
