/*
 * Spawns fire and water effects for the current map as children of this object. At startup it
 * reads mapNo from the Game object's Game component. CreateFireAndOtherEffects picks that map's
 * position arrays for maps 1 to 9, and only maps 5 and 6 also get water. CreateFires picks one of
 * two fire prefabs at random for each position.
 */
using UnityEngine;

/*This class is used to instantiate the object whenever
 * */

public class BurningThingsManager : MonoBehaviour {
		public GameObject firePrefab1;
		public GameObject firePrefab2;
		public GameObject waterPrefab1;	//Used in map 6
		public GameObject waterPrefab2; //Used in map 5
		public Vector3[] map1FirePos;
		public Vector3[] map2FirePos;
		public Vector3[] map3FirePos;
		public Vector3[] map4FirePos;
		public Vector3[] map5FirePos;
		public Vector3[] map6FirePos;
		public Vector3[] map7FirePos;
		public Vector3[] map8FirePos;
		public Vector3[] map9FirePos;
		public Vector3[] map5WaterPos;
		public Vector3[] map6WaterPos;
		
	
	
	// Use this for initialization
	void Start () {
		CreateFireAndOtherEffects(GameObject.Find("Game").GetComponent<Game>().mapNo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CreateFireAndOtherEffects(int mapNumber)
	{
		// A map number outside 1 to 9 matches no case, so nothing is spawned.
		switch(mapNumber)
		{
			case 1 :
				CreateFires(map1FirePos);
				break;
			case 2 :
				CreateFires(map2FirePos);
				break;
			case 3 :
				CreateFires(map3FirePos);
				break;
			case 4 :
				CreateFires(map4FirePos);
				break;
			case 5 :
				CreateFires(map5FirePos);
				CreateWater(map5WaterPos,waterPrefab2);
				break;
			case 6 :
				CreateFires(map6FirePos);
				CreateWater(map6WaterPos,waterPrefab1);
				break;
			case 7 :
				CreateFires(map7FirePos);
				break;
			case 8 :
				CreateFires(map8FirePos);
				break;
			case 9 :
				CreateFires(map9FirePos);
				break;
		}
	}
	
	void CreateFires(Vector3[] firePositoinArray)
	{
		for(int i=0;i<firePositoinArray.Length;++i)
		{
			// Fire entries whose z is exactly 0 are skipped. Water positions in CreateWater get no
			// such check, so every entry there spawns.
			if (firePositoinArray [i].z != 0f) 
			{
				GameObject fire = (GameObject)Instantiate (GetFire ());
				fire.transform.parent = gameObject.transform;
				fire.transform.position = firePositoinArray [i];
			}
		}
	}
	
	void CreateWater(Vector3[] waterPositoinArray, GameObject waterPrefab)
	{
		for(int i=0;i<waterPositoinArray.Length;++i)
		{
			GameObject water = (GameObject)Instantiate(waterPrefab);
			water.transform.parent = gameObject.transform;
			water.transform.position =  waterPositoinArray[i];
		}
	}
	
	GameObject GetFire()
	{
		//+1, because range is int here
		int randInt = Random.Range(1,10) ;
		if(randInt <= 5)
		{
			return firePrefab1;
		}
		else
			return firePrefab2;
	}
}
