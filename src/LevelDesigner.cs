/*
 * Holds two static lookup tables covering 45 levels and has no behaviour of its own, since Start
 * and Update do nothing. levelDesign gives five integers per level and levelObjective gives each
 * level's title and briefing. In both tables the first column counts up from 1, so row k - 1
 * belongs to level k. The fields are public and static, so readers reach them through the class
 * name without finding a LevelDesigner instance in the scene. Changing the number of levels means
 * adding or removing a row in both tables to keep the rows aligned.
 */
using UnityEngine;
using System;



/// <summary>
/// Adding this component to a scene adds no data, because the tables are static and shared by all
/// instances.
/// </summary>
public class LevelDesigner : MonoBehaviour {

	
	/// <summary>
	/// The rectangular array is read as levelDesign[row, column], with rows for levels 1 to 45 and
	/// levelDesign[n - 1, 0] equal to n. Columns two to four repeat within tiers: levels 1-2 use 8,
	/// 4, 1600; 3-5 use 10, 5, 1400; 6-11 use 15, 8, 1200; 12-18 use 20, 10, 1000; 19-27 use 30,
	/// 15, 800; 28-36 use 50, 20, 700; 37-45 use 80, 25, 600. The fourth column falls from tier to
	/// tier. In each of the last three tiers the fifth column holds 1 to 9 once each. A row index
	/// of 45 or more throws IndexOutOfRangeException.
	/// </summary>
	public static int[,] levelDesign = {{ 1, 8 , 4 ,1600,1 }, //1st Level
										{ 2, 8 , 4  ,1600,2}, //2nd Level
										{3, 10 , 5 ,1400,3}, //3rd Level
										{ 4, 10 , 5 ,1400,4}, //4th Level
										{5, 10,5,1400,5},
										
										{6, 15,8,1200,8},
										{7, 15,8,1200,2},
										{8, 15,8,1200,7},
										{9, 15,8,1200,3},
										{10, 15,8,1200,4},
										{11, 15,8,1200,1},
										
										{12, 20,10,1000,6},
										{13, 20,10,1000,2},
										{14, 20,10,1000,5},
										{15, 20,10,1000,3},
										{16, 20,10,1000,7},
										{17, 20,10,1000,1},
										{18, 20,10,1000,4},
										
										{19, 30,15,800,7},
										{20, 30,15,800,5},
										{21, 30,15, 800,2},
										{22, 30,15, 800,3},
										{23, 30,15, 800,8},
										{24, 30,15,800,1},
										{25, 30,15,800,6},
										{26, 30,15,800,9},
										{27, 30,15,800,4},
										
										{28, 50,20, 700,2},
										{29, 50,20,700,6},
										{30, 50,20,700,3},
										{31, 50,20,700,9},
										{32, 50,20,700,5},
										{33, 50,20,700,8},
										{34, 50,20,700,1},
										{35, 50,20,700,4},
										{36, 50,20,700,7},
										
										{37, 80,25,600,9},
										{38, 80,25,600,4},
										{39, 80,25,600,6},
										{40, 80,25,600,1},
										{41,80,25, 600,3},
										{42, 80,25, 600,2},
										{43, 80,25, 600,7},
										{44, 80,25, 600,5},
										{45, 80,25, 600,8}
										
		}; 
	
		/// <summary>
		/// Each row holds three strings: the level number as text, a title and a briefing, with row
		/// n - 1 for level n. The titles for levels 1 to 9 and 45 carry a second line after a line
		/// break, while the other titles are only the mission name. The level 9 briefing also
		/// contains a line break. Briefings from level 11 on each begin with a space. Parts joined
		/// with + are constant literals, so each briefing is one compile-time string. The comma
		/// after the last row is legal and adds no row, so GetLength(0) is 45 and GetLength(1) is
		/// 3.
		/// </summary>
		public static String[,] levelObjective = {{"1", "Mission 1\nIts War time, Private !",
			"Our country have suffured great losses from the Enemy ambush last day. Prove that you"+
			" are capable,  and you will be promoted. Defend the city !"},
		
		{"2", "Mission 2\nCongratulations, Private First Class !",
			"The enemy has intruded the city from another side - We need more weapons, and we need"+
			" them fast !"},
		
		{"3", "Mission 3\nYou have moved up - now a Specialist !",
			"Our fuel plants and storage are now under threat - We need your quick action now to "+
			"avert the attacks on it."},
		
		{"4", "Mission 4\nYou are now a Corporal !",
			"The Enemy is planning to attack our government buildings - Only you can prevent it"+
			" from falling into their hands."},
		
		{"5", "Mission 5\nYou have been promoted as a Sergent !",
			"The Enemy is blocking roads to cut off supplies to our troops - Protect our supply"+
			" routes from being blocked by them."},
		
		{"6", "Mission 6\nCongratulations, you are now a Lieutenant !",
			"The Enemy is advancing near our power plants - Prevent them from damaging our "+
			"essentials."},
		
		{"7", "Mission 7\nYou are now entitled as a Captain !",
			"Things are getting worse near our military base - Defend our HQ from falling into"+
			" Enemy hands."},
		
		{"8", "Mission 8\nYou have been promoted as a Major !",
			"We got an intel about a move against our Economic capital. If they succeed, our "+
			"Country is no more! Make sure they fail."},
		
		{"9", "Mission 9\nYou are now our General !",
			"The final battle is here - Them or Us ? Win this battle, and we win the war - Its all"+
			" in your hands. \nGive them Hell !!"},
		
		{"10","Mission 10",
			"The enemy is trying to find unprotected paths"+ 
			" - Move weaponry in all directions to block their access !" },
		
		{"11", "Mission 11",
			" Show the enemy its payback time ! - beat them"+ 
			" at their game !" },
		
		{"12", "Mission 12",
			" We are seeing an increase in the enemy numbers - " + 
			"Thrash them out and do your duty to the City." },
		
		{"13", "Mission 13",
			" The enemy is planning to attack our government buildings"+
			" - Only you can prevent it from falling into their hands !" },
		
		{"14", "Mission 14",
			" Protect our water sources soon and prevent the"+ 
			" enemy from cutting off our supply !" },
		
		{"15", "Mission 15",
			" The enemy troops are moving further - Place heavy"+ 
			" weapons to create destruction in their path." },
		
		{"16", "Mission 16",
			" Things are getting worse near our military base -" + 
			" Defend our army HQ from falling into enemy hands." },
		
		{"17", "Mission 17",
			" The enemy is blocking roads to cut off supplies to"+
			" our troops - Protect our supply routes from being blocked by them." },
		
		{"18", "Mission 18",
			" Our communications could be cut off - Act"+ 
			" now to stop the enemy from blocking our signal and broadcast towers !" },
		
		{"19", "Mission 19",
			" High Alert - There are more troops entering"+
			" the City ! The lives of our people is in your hands !" },
		
		{"20", "Mission 20",
			" The enemy is trying to take alternate roads to gain further acces -"+
			" Defend all the routes by spreading our resources." },
		
		{"21", "Mission 21",
			" There is fear in the hearts of the people !- Prevent the"+
			" enemy from moving into our central business district ! " },
		
		{"22", "Mission 22",
			" The enemy is close to crossing our airforce base - Stop"+ 
			" them now before they can enter ! " },
		
		{"23", "Mission 23",
			" The enemy is advancing near our power plants - Prevent "+
			"them from damaging our essentials !" },
		
		{"24", "Mission 24",
			" The attack has spread to many parts of the city - Act"+
			" now to save our lives and our honor !" },
		
		{"25", "Mission 25",
			" Our fuel plants and storage are now under threat - We need your"+
			" quick action now to avert the attacks on it. " },
		
		{"26","Mission 26",
			" The enemies are trying to control the outskirts of the"+ 
			" city - Attack them before they cut off access to the City." },
		
		{"27", "Mission 27",
			" The City's southern area is now under attack - Stop them"+
			" now before they bomb our factories there ." },
		
		{"28", "Mission 28",
			" We see a sudden increase in the enemy numbers -"+
			" Give it all you have, our lives are at stake !" },
		
		{"29", "Mission 29",
			" The people are terrorized by the enemy attacks - Its your duty to"+ 
			" strike back and restore faith in the people's hearts." },
		
		{"30", "Mission 30",
			" SOS ! SOS ! Save us and prevent the enemy from crossing"+
			" over to our residential areas !" },
		
		{"31", "Mission 31",
			" With the lack of cover in the city's outskirts,the enemy is moving in all"+
			" directions - So should our troops now !" },
		
		{"32", "Mission 32",
			" While our forces are battling the enemy on land, we have to"+ 
			" step up the defense for the air-strikes too." },
		
		{"33","Mission 33",
			" There is another heavy attack on our powerplants - The toxic"+ 
			" explosion could wipe out the city - Save us fast ! " },
		
		{"34", "Mission 34",
			" Its now a battle of do or die - The enemy attack is unrelenting,and"+ 
			" our forces are relying on your command to strike at their heart ! " },
		
		{"35", "Mission 35",
			" The attack is now moving towards our military secrets unit - Act fast and"+
			" stop them before they access the city's military secrets !" },
		
		{"36","Mission 36",
			" The enemy troops are trying to surround the city's food"+
			" storage facilities - Prevent them before they cut-off the city's food supply." },
		
		{"37", "Mission 37",
			" The enemy troops are invading like never before,coming in huge numbers and from all direction. "
			+ "Make strategic moves to overcome the enemy and win this battle."},
		
		{"38","Mission 38",
			" The enemy numbers may have increased, but dont let that"+ 
			" intimidate our troops - Show them what we are capable of !" },
		
		{"39","Mission 39",
			" We have got word that their airstrikes could increase -"+ 
			" Be all geared up to defend our air space." },
		
		{"40","Mission 40",
			" While our defense inside the city is strengthened,the enemy is sending fresh"+ 
			" troops from the city's entry point - Your immediate action is needed to re-secure the city's entry points." },
		
		{"41","Mission 41",
			" There is news that the enemy is fast approaching our critical ammunition storage location."+
			" Defend our weapons before they get hold of them !" },
		
		{"42","Mission 42",
			" The enemy is trying to take over some of our scientific research facilities -"+ 
			" The city needs you to defend our top secret facilities from falling into enemy hands." },
		
		{"43","Mission 43",
			" The City is now under heavy attack - Do your duty in defense of the City and"+
			" give the enemies a sound pounding ! "},
			
		{"44","Mission 44",
			" The taste of victory could soon be ours but we need a pitched battle with all our resources for that to happen."},
			
			
		{"45","Mission 45\n The last stand",
			" The final battle is here - Them or US ? Win this battle, and we win the war"+
			" - Its all in your hands."},
		
		
		};
	

	// Use this for initialization
	void Start () {
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
