using UnityEngine;

/// <summary>
/// Static flags for shop items, shared across scenes for the whole run.
/// </summary>
public class Shop{
	// Hold shop items here
	public static bool item1;
	public static bool item2;
	public static bool item3;
	public static bool item4;
}
