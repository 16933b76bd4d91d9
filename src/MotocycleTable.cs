/*
 * Holds one motorcycle's record: its name strings, unlock level and price, bought flag, base
 * stats, per-stat upgrade values and an optional skuName.
 */
using UnityEngine;

public class MotocycleTable  {


	public string name;
	public string aiName;
	public string uiName;
	public string displayName;
	public float handleUpgrade;
	public float acceUpgrade;
	public float TopSpeedUpgrade;
	public float brakeUpgrade;
	public bool isBuyed;
	public int level;
	public int price;
	public int topSpeed;
	public float acce;
	public float handling;
	public float brake;
	public string skuName=string.Empty;
	public bool canColorChange = true;

	/// <summary>
	/// Sets only the names, level, price and colour flag. The stats, upgrades and isBuyed keep
	/// their defaults of 0 or false until assigned elsewhere, and skuName stays empty.
	/// </summary>
	public MotocycleTable(bool canColorChange,string name,string aiName,string uiName,string displayName,int level,int price){
		this.name = name;
		this.aiName = aiName;
		this.uiName = uiName;
		this.displayName = displayName;
		this.level = level;
		this.price = price;
		this.canColorChange = canColorChange;
	}


}
