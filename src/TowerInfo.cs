using UnityEngine;

/// <summary>
/// What the upgrade and sell panel shows about one tower: read from the tower's type, its prices
/// from Accountant and its power and reload from TowerDepot.
/// </summary>
public class TowerInfo {
	public int type;
	
	/// <summary>
	/// The tower object itself; for an upgrade this is the prefab that gets instantiated.
	/// </summary>
	public GameObject tower;
	public string displayName;
	public int price;
	public int sellPrice;
	public int power;
	public float reload;
	
	public static TowerInfo GetTowerInfo(GameObject towerGameObject) {
		TowerInfo towerInfo = new TowerInfo();
		
		towerInfo.type = towerGameObject.GetComponent<Tower>().GetType();
		towerInfo.tower = towerGameObject;
		towerInfo.displayName = TowerDepot.GetDisplayName(towerInfo.type);
		towerInfo.price = Accountant.GetTowerPrice(towerInfo.type);
		towerInfo.sellPrice = Accountant.GetTowerPriceForSale(towerInfo.type);
		towerInfo.power = TowerDepot.GetStrength(towerInfo.type);
		towerInfo.reload = TowerDepot.GetReload(towerInfo.type);
		
		return towerInfo;
	}
}
