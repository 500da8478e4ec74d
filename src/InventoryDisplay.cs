/*
 * Each frame, swaps this inventory icon's material between an enabled and a disabled look,
 * depending on whether the balance covers the tower type that the object's name maps to.
 * GetMaterial matches the GameObject's name against six inventory names from Common. It returns
 * the enabled or disabled material of the matching pair.
 */
using UnityEngine;

public class InventoryDisplay : MonoBehaviour {
	
	public Material gunBasicEnabled_Material;
	public Material gunBasicDisabled_Material;
	public Material canonBasicEnabled_Material;
	public Material canonBasicDisabled_Material;
	
	/// <summary>
	/// This second set serves the GUN_BASIC2 and CANON_BASIC2 inventory names.
	/// </summary>
	public Material gunBasicEnabled_Material2;
	public Material gunBasicDisabled_Material2;
	public Material canonBasicEnabled_Material2;
	public Material canonBasicDisabled_Material2;
	
	public Material missileLauncherBasicEnabled_Material;
	public Material missileLauncherBasicDisabled_Material;
	
	public Material slowTowerBasicEnabled_Material; 
	public Material slowTowerBasicDisabled_Material; 
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Checking every frame keeps the icon in step with balance changes from purchases or
		// earnings, with no event wiring needed.
		if(Accountant.HasBalanceToPurchaseTower(Common.GetInventoryTowerType(gameObject.name)))
		{
			gameObject.renderer.material = GetMaterial(gameObject.name,true);
		}
		
		else
		{
			gameObject.renderer.material = GetMaterial(gameObject.name,false);
		}
	}
	
	/// <summary>
	/// The branches test the name in order and stop at the first match. A name that matches none of
	/// the six leaves reqdMaterial null, and null is then what the caller assigns to the renderer.
	/// </summary>
	Material GetMaterial(string inventoryName,bool isEnabled)
	{
		Material reqdMaterial = null;
		if(inventoryName == Common.INVENTORY_GUN_BASIC_NAME)
		{
			if(isEnabled)
				reqdMaterial =  gunBasicEnabled_Material;
			else
				reqdMaterial =  gunBasicDisabled_Material;
		}
		else if(inventoryName == Common.INVENTORY_CANON_BASIC_NAME)
		{
			if(isEnabled)
				reqdMaterial =  canonBasicEnabled_Material;
			else
				reqdMaterial =  canonBasicDisabled_Material;
		}
		
		
		else if(inventoryName == Common.INVENTORY_GUN_BASIC2_NAME)
		{
			if(isEnabled)
				reqdMaterial =  gunBasicEnabled_Material2;
			else
				reqdMaterial =  gunBasicDisabled_Material2;
		}
		else if(inventoryName == Common.INVENTORY_CANON_BASIC2_NAME)
		{
			if(isEnabled)
				reqdMaterial =  canonBasicEnabled_Material2;
			else
				reqdMaterial =  canonBasicDisabled_Material2;
		}
		
		else if(inventoryName == Common.INVENTORY_MISSILE_LAUNCHER_BASIC_NAME)
		{
			
			if(isEnabled)
				reqdMaterial =  missileLauncherBasicEnabled_Material;
			else
				reqdMaterial =  missileLauncherBasicDisabled_Material;
		}
		
		else if(inventoryName == Common.INVENTORY_SLOW_TOWER_BASIC_NAME)
		{
			
			if(isEnabled)
				reqdMaterial =  slowTowerBasicEnabled_Material;
			else
				reqdMaterial =  slowTowerBasicDisabled_Material;
		}
		
		
		// Both the name and the enabled flag decide the result: for example, the canon name with
		// isEnabled false gives canonBasicDisabled_Material.
		return reqdMaterial;
	}
}
