using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game's data, read from Resources/Model.json on first use.
/// </summary>
public class Model : Singleton<Model>
{
	public List<int> fisheries;
	public Dictionary<int, ChestModel> chests;
	public List<RarityModel> rarities;
	public Dictionary<int, GearModel> gear;
	public Dictionary<int, PowerplayModel> powerplays;
	public int requiredRoundWinsForChest;
	public int keepMoneyDuration;
	public int keepMoneyExitTimer;

	public Model()
	{
		JsonConvert.PopulateObject(Resources.Load<TextAsset>("Model").text, this);
	}

	public PowerplayModel GetPowerPlay(int id)
	{
		return powerplays[id];
	}

	public GearModel GetGearModel(int id)
	{
		return gear[id];
	}
}

/// <summary>
/// Values of ChestModel.type.
/// </summary>
public class ChestType
{
	public const int time = 1;
	public const int round = 2;
}

/// <summary>
/// name is a localization key.
/// </summary>
public class PowerplayModel
{
	public string name;
}

/// <summary>
/// name is a localization key; rarity indexes Model.Get.rarities.
/// </summary>
public class GearModel
{
	public string name;
	public int rarity;
}

public class RarityModel
{
	public string name;
}
