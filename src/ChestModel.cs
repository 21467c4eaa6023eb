/*
 * Plain data records for chest configuration: chest definitions, chest kinds, gear rarity weights
 * and the item entries a chest can roll, with no logic of their own. ChestsManager reads
 * ChestModel's type, fishery, openTimeSeconds and instantOpenPrice.
 */
using System.Collections.Generic;

public class ChestGearRarityModel
{
	public int id;
	public int gearRarity;
	public double weight;
}

public class ChestItemModel
{
	public int id;
	public int chest;
	public string type;
	public double probabilityWeight;
	public int genDifferentNum;
	public int minQuantity;
	public int maxQuantity;
	public List<int> idSet;
	public int? gearRarity;
	public string gearKind;
	public int? gearType;
}

public class ChestModel
{
	public int id;
	public int type;
	public int fishery;
	public int openTimeSeconds;
	public int instantOpenPrice;
	public int nonGuaranteedGearNumber;
	public int shopPrice;
}

public class ChestTypeModel
{
	public int id;
	public string name;
	public string icon;
	public string texture;
}
