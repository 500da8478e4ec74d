/*
 * Plain record of one achievement's id, title, description and enabled flag.
 */
using UnityEngine;

public class Achievement
{
	public string id;
	public string achievement;
	public string description;
	public bool enabled;
}
