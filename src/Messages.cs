using System.Collections.Generic;
using Com.Dorvoro.Mango.Gamelogic.Messages;

namespace Com.Dorvoro.Mango.Gamelogic.Messages
{
	/// <summary>
	/// One item in a chest. Type is one of the ChestItemType strings.
	/// </summary>
	public class Item
	{
		public string Type { get; set; }
		public int ModelId { get; set; }
	}
}

namespace Com.Dorvoro.Mango.Pvp.Messages
{
	public class Chest
	{
		public int Id { get; set; }
		/// <summary>
		/// Defaults to an empty list, so a chest built with no items still iterates as empty.
		/// </summary>
		public List<Item> Items { get; set; } = new List<Item>();
		public bool IsOpening { get; set; }
		public bool IsOpened { get; set; }
	}

	public class ChestsRequest
	{
	}

	/// <summary>
	/// The server's chest state. A zero count of seconds means no running timer.
	/// </summary>
	public class ChestsResponse
	{
		public int WonRoundsNumber { get; set; }
		public int SecondsToDuelChestOpen { get; set; }
		public int SecondsToNextFreeChest { get; set; }
		public int SecondsToNextAdChest { get; set; }
		public int SecondsToNextRoundChest { get; set; }
		/// <summary>
		/// Each list starts empty, so a response that sets only some kinds of chest leaves the
		/// others empty rather than null.
		/// </summary>
		public List<Chest> DuelChests { get; set; } = new List<Chest>();
		public List<Chest> FreeChests { get; set; } = new List<Chest>();
		public List<Chest> RoundChests { get; set; } = new List<Chest>();
		public List<Chest> AdChests { get; set; } = new List<Chest>();
	}

	public class ChestInstantOpen
	{
		public int Index { get; set; }
	}

	public class AdChestOpen
	{
	}

	public class FreeChestOpen
	{
	}

	public class RoundChestOpen
	{
	}

	public class DuelChestOpen
	{
		public int Index { get; set; }
	}

	public class BuyShopChest
	{
		public int Id { get; set; }
	}

	/// <summary>
	/// Serialized by number, FreeGift as 0 and SaveLostMoney as 1, as the window tests read in the
	/// sent JSON.
	/// </summary>
	public enum AdPlacement
	{
		FreeGift,
		SaveLostMoney
	}

	public class AdRequest
	{
		public AdPlacement AdPlacement { get; set; }
	}

	public class AdResponse
	{
		public int Reward { get; set; }
		public int PercentSaved { get; set; }
	}

	public class AdWatchedRequest
	{
		public AdPlacement AdPlacement { get; set; }
	}

	public class AdWatchedResponse
	{
	}
}
