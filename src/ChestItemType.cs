/*
 * Turns a chest reward item's type key into a NameAndType of three display strings, each passed
 * through L.Loc: a label, a type line and a caption. Powerplay and gear items look up their
 * definitions in Model by ModelId and show the uppercased result of L.Loc on the definition's
 * name. Unknown keys give three empty strings.
 */
using System;
using UnityEngine;
using Com.Dorvoro.Mango.Gamelogic.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;


public class ChestItemType
{
	public const string SOFT_CURRENCY = "sc";
	public const string HARD_CURRENCY = "hc";
	public const string GEAR = "gear";
	public const string POWERPLAY = "powerplay";

	/// <summary>
	/// For gear the label comes from the rarity's name and the caption is empty; the two currencies
	/// and powerplay use fixed keys for the label and caption.
	/// </summary>
	public static NameAndType GetItemNameAndType(Item item)
	{
		switch (item.Type)
		{
			case SOFT_CURRENCY:
				return new NameAndType(L.Loc(SOFT_CURRENCY), L.Loc("resource"), L.Loc("chest_your_gold"));
			case HARD_CURRENCY:
				return new NameAndType(L.Loc(HARD_CURRENCY), L.Loc("resource"), L.Loc("chest_your_pearls"));
			case POWERPLAY:
				PowerplayModel powerPlay = Model.Get.GetPowerPlay(item.ModelId);
				return new NameAndType(L.Loc(POWERPLAY), L.Loc(powerPlay.name).ToUpper(), L.Loc("chest_charges"));
			case GEAR:
				GearModel gearModel = Model.Get.GetGearModel(item.ModelId);
				RarityModel rarityModel = Model.Get.rarities[gearModel.rarity];
				return new NameAndType(L.Loc(rarityModel.name), L.Loc(gearModel.name).ToUpper(), string.Empty);
			default:
				return new NameAndType(string.Empty, string.Empty, string.Empty);
		}
	}
}

public class NameAndType
{
	public string name;
	public string type;
	public string yourValue = string.Empty;

	public NameAndType(string name, string type, string yourValue = "")
	{
		this.name = name;
		this.type = type;
		this.yourValue = yourValue;
	}
}
