/*
 * Picks one tip at random when the loading screen starts, writes it across two text boards, and
 * loads the main scene after a fixed delay. Start does the picking and splitting once; Update only
 * adds up elapsed time in t, and once it passes LOADING_SCREEN_DURATION it loads the scene and
 * calls Music.Stop.
 */
using UnityEngine;

/// <summary>
/// Handles the button actions on Levels Loading
/// This is shown betweeen splash screens 
/// </summary>
public class LevelLoader : MonoBehaviour {
	/// <summary>
	/// These boards show the first and second line of the tip; each needs a TextMesh component, or
	/// Start throws when it sets the text.
	/// </summary>
	public GameObject tipsBoard1;
	public GameObject tipsBoard2;
	/// <summary>
	/// Seconds since this screen began, advanced each frame by Update.
	/// </summary>
	float t = 0.0f;
	
	string[] tips = {
		"Each weapon is unique, try using them all.", 
		"Place a missile launcher before the first fighter jets attack.", 
		"Collect coins dropped from destroyed enemies to continue improving your defense.", 
		"Upgrade weapons for more effectiveness.", 
		"Emp's won't affect fighter jets.",
		"Create a maze of weapons to keep the enemy under attack longer.",
		"For more tips, visit the forum at evelynlabs.example",
		"EMPs disables the shields of the enemy, giving your weapons more effectiveness.",
		"A more twisted path gives more time to attack the enemy.",
		"An enemy moving around a gun gets shot at more.",
		"Use the Fast Forward button to speed things up, or to slow things down again.",
		"Sell an existing weapon if you need a better one in the same spot.",
		"Upgrade & add more weapons - saving cash won't save the city!",
		"To know about all the weapons available, click 'help' on the main menu. ",
		"Can you beat the top scorers on the leaderboard?",
		"Discover the classic Battleground Defense game on iTunes/Google Play",
		"Like Battleground defense? Like us on facebook too!",
		"Got something to say? Come to our facebook page or website forum!",
		"Have you achieved all three medals in all levels?",
	
		"Bombers are the most powerful weapons against slow moving enemies.", 
		"Use Surface To Air missiles to defend exclusively against air attacks.", 
		"Missile Launchers are the only weapons which can attack Air units.",
		
		"Each weapon is unique, try using them all.", 
		"Place a missile launcher before the first fighter jets attack.", 
		"Collect coins dropped from destroyed enemies to continue improving your defense.", 
		"Upgrade weapons for more effectiveness.", 
		"EMPs won't affect fighter jets.",
		"Create a maze of weapons to keep the enemy under attack longer.",
		"For more tips, visit the forum at evelynlabs.example",
		"EMPs disables the shields of the enemy, giving your weapons more effectiveness.",
		"A more twisted path gives more time to attack the enemy.",
		"An enemy moving around a gun gets shot at more.",
		"Use the Fast Forward button to speed things up, or to slow things down again.",
		"Sell an existing weapon if you need a better one in the same spot.",
		"Upgrade & add more weapons - saving cash won't save the city!",
		"To know about all the weapons available, click 'help' on the main menu. ",
		"Can you beat the top scorers on the leaderboard?",
		"Discover the classic Battleground Defense game on iTunes/Google Play",
		"Like Battleground defense? Like us on facebook too!",
		"Got something to say? Come to our facebook page or website forum!",
		"Have you achieved all three medals in all levels?",
		"Bombers are the most powerful weapons against slow moving enemies.", 
		"Use Surface To Air missiles to defend exclusively against air attacks.", 
		"Missile Launchers are the only weapons which can attack Air units."	 
	};
	
	/// <summary>
	/// Characters allowed before the tip is broken. The break falls at the first space at or after
	/// this position, so line one may run longer.
	/// </summary>
	int LINE_LENGTH = 40;
	float LOADING_SCREEN_DURATION = 2.0f;
	
	// Use this for initialization
	void Start ()
	{
		// The integer Random.Range excludes its upper bound, so the index is always between 0 and
		// tips.Length - 1.
		int tipIndex = Random.Range(0, tips.Length);
		string tip = tips[tipIndex];
		string tipLine1 = string.Empty;
		string tipLine2 = string.Empty;
		
		// split tip if longer than line length.
		if(tip.Length > LINE_LENGTH)
		{
			// IndexOf searches only the text after the first 40 characters, so its result is
			// relative and is shifted back below. Example: a 60-character tip whose first later
			// space is at position 43 gives 3, then 43; line one is characters 0 to 42, and line
			// two starts with that space.
			int index = tip.Substring(LINE_LENGTH).IndexOf(' ');
			// With no space past position 40, the whole tip stays on line one and line two stays
			// empty.
			if(index != -1)
			{   
				index += LINE_LENGTH;
				tipLine1 = tip.Substring(0, index);
				tipLine2 = tip.Substring(index);
			}
			else
				tipLine1 = tip;
		}
		else
			tipLine1 = tip;
		
		tipsBoard1.GetComponent<TextMesh>().text = tipLine1;
		tipsBoard2.GetComponent<TextMesh>().text = tipLine2;
	}
	
	// Update is called once per frame
	void Update ()
	{
		t += Time.deltaTime;
		
		// Time.deltaTime follows Time.timeScale, so a paused or slowed timescale stretches this
		// wait.
		if(t > LOADING_SCREEN_DURATION)
		{	
			Application.LoadLevel(Common.MAIN_SCENE_NAME);
			Music.Stop();	
		}
	}
}
