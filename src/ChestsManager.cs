/*
 * Keeps the client's copy of the player's duel, free, ad and round chests with their countdowns,
 * and sends the open, buy and refresh messages for them. Init loads the first ChestsResponse and
 * registers OnChestsResponse for later ones, and each response replaces every list and turns
 * seconds-remaining values into realtimeSinceStartup deadlines. Update marks duel chests opened
 * near their deadline and asks for a fresh state once any deadline passes, with sendChestReq
 * keeping at most one request outstanding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;

public class ChestsManager : Singleton<ChestsManager>
{
	public List<Chest> duelChests;
	/// <summary>
	/// Absolute deadlines in realtimeSinceStartup seconds, null when the server reported zero
	/// seconds.
	/// </summary>
	public float? duelChestOpenTime;
	public List<Chest> freeChests;
	public float? nextFreeChestTime;
	public List<Chest> adChests;
	public float? nextAdChestTime;
	public List<Chest> roundChests;
	public float? nextRoundChestTime;

	public bool sendChestReq;

	public int roundChestStars;

	public int roundChestStarsMax;
	
	/// <summary>
	/// True while the duel timer is still running and this slot holds a chest that is neither
	/// opening nor opened; an index outside duelChests throws.
	/// </summary>
	public bool IsAnotherChestOpening(int duelChestIndex)
	{
		Chest duelChest = duelChests[duelChestIndex];
		return duelChestOpenTime != null 
		    && duelChestOpenTime.Value - Time.realtimeSinceStartup > 0 
		    && duelChest != null 
		    && !duelChest.IsOpening 
		    && !duelChest.IsOpened;
	}
	
	public bool RoundChestReady
	{
		get { return roundChestStars >= roundChestStarsMax; }
	}

	public void InstantChestOpen(int duelChestIndex)
	{
		ChestInstantOpen msg = new ChestInstantOpen();
		if (IsAnotherChestOpening(duelChestIndex))
		{
			msg.Index = duelChestIndex;
		}
		else
		{
			msg.Index = -1;
		}
		Singleton<ConnectionHandler>.Get.SendNotification(msg);
	}

	/// <summary>
	/// The price scales with the share of open time left and rounds up: openTimeSeconds 3600, 1000
	/// seconds left and instantOpenPrice 20 give about 5.56, so 6. Only the first opening chest
	/// counts, and 0 comes back when none is opening or no timer is set.
	/// </summary>
	public int GetDuelChestInstantOpenPrice()
	{
		if (duelChestOpenTime != null)
		{
			foreach (Chest chest in duelChests)
			{
				if (chest == null || !chest.IsOpening)
				{
					continue;
				}

				ChestModel model = Model.Get.chests[chest.Id];
				int instantOpenPrice = model.instantOpenPrice;
				float progressToOpen = (duelChestOpenTime.Value - Time.realtimeSinceStartup) / model.openTimeSeconds;
				return Mathf.CeilToInt(progressToOpen * instantOpenPrice);
			}
		}
		return 0;
	}

	public void Init(ChestsResponse msg)
	{
		roundChestStarsMax = Model.Get.requiredRoundWinsForChest;
		sendChestReq = true;
		OnChestsResponse(msg);
		sendChestReq = false;
		ConnectionHandler.Get.RegisterResponseCallback<ChestsResponse>(OnChestsResponse, this);
	}
	
	public ChestModel GetFreeChestModel()
	{
		// First throws if no chest matches the current fishery and type.
		int fishery = Singleton<UnlocksManager>.Get.currentFisheryId;
		return Model.Get.chests.Values.First(e => (e.fishery == fishery) && (e.type == ChestType.time));
	}
	
	public ChestModel GetRoundChestModel()
	{
		int fishery = Singleton<UnlocksManager>.Get.currentFisheryId;
		return Model.Get.chests.Values.First(e => (e.fishery == fishery) && (e.type == ChestType.round));
	}

	public void OpenChest(Chest chest)
	{
		ChestModel model = Model.Get.chests[chest.Id];
		switch (model.type)
		{
			case ChestType.time:
				// A time chest opens through the ad queue only when no free chests remain and an
				// ad chest exists; otherwise a free open is sent.
				if (freeChests.Count == 0 && adChests.Count > 0)
				{
					Singleton<ConnectionHandler>.Get.SendNotification(new AdChestOpen());
				}
				else
				{
					ConnectionHandler.Get.SendNotification(new FreeChestOpen());					
				}
				break;
			case ChestType.round:
				ConnectionHandler.Get.SendNotification(new RoundChestOpen());
				break;
			default:
				var msg = new DuelChestOpen { Index = duelChests.IndexOf(chest) };
				ConnectionHandler.Get.SendNotification(msg);
				break;
		}
	}

	public void OpenAdChest()
	{
		Singleton<ConnectionHandler>.Get.SendNotification(new AdChestOpen());
	}

	public void BuyChest(Chest chest)
	{
		ChestModel model = Model.Get.chests[chest.Id];
		var msg = new BuyShopChest { Id = chest.Id};
		ConnectionHandler.Get.SendNotification(msg);		
	}

	private void OnChestsResponse(ChestsResponse msg)
	{
		roundChestStars = msg.WonRoundsNumber;
		sendChestReq = false;
		// Zero seconds means no running timer and becomes null; otherwise, for example, 300
		// seconds at realtime 50 becomes a deadline of 350.
		duelChestOpenTime = msg.SecondsToDuelChestOpen == 0 ? null : Time.realtimeSinceStartup + msg.SecondsToDuelChestOpen;
		nextFreeChestTime = msg.SecondsToNextFreeChest == 0 ? null : Time.realtimeSinceStartup + msg.SecondsToNextFreeChest;
		nextAdChestTime = msg.SecondsToNextAdChest == 0 ? null : Time.realtimeSinceStartup + msg.SecondsToNextAdChest;
		nextRoundChestTime = msg.SecondsToNextRoundChest == 0 ? null : Time.realtimeSinceStartup + msg.SecondsToNextRoundChest;
		duelChests = msg.DuelChests.ToList();
		freeChests = msg.FreeChests.ToList();
		roundChests = msg.RoundChests.ToList();
		adChests = msg.AdChests.ToList();
		// Duel slots whose chest has no items become null, which the null checks elsewhere treat
		// as empty slots.
		for (int i = 0; i < duelChests.Count; i++)
		{
			if (duelChests [i].Items.Count == 0)
			{
				duelChests [i] = null;
			}
		}
	}

	/// <summary>
	/// Skips while a request is pending; the flag is cleared only when OnChestsResponse runs.
	/// </summary>
	public void ChestsUpdate()
	{
		if (sendChestReq)
		{
			return;
		}
		sendChestReq = true;
		ConnectionHandler.Get.SendRequest<ChestsResponse>(new ChestsRequest(), null);
	}

	private bool NeedsRefresh(float? timeToChange)
	{
		return timeToChange != null && timeToChange.Value - Time.realtimeSinceStartup < 0;
	}

	public void Update()
	{
		if (duelChests == null)
		{
			return;
		}

		foreach (Chest chest in duelChests)
		{
			if (chest != null && chest.IsOpening && duelChestOpenTime == null)
			{
				ChestsUpdate();
			}
			// Within one second of the deadline the chest is switched to opened locally, before
			// the next server state arrives.
			if (chest != null && chest.IsOpening && duelChestOpenTime != null && duelChestOpenTime.Value - Time.realtimeSinceStartup < 1)
			{
				chest.IsOpened = true;
				chest.IsOpening = false;
			}
		}
		if (NeedsRefresh(nextRoundChestTime) || NeedsRefresh(nextFreeChestTime) || NeedsRefresh(duelChestOpenTime))
		{
			ChestsUpdate();
		}
	}
}
