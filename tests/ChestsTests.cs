/*
 * Drives ChestsManager through the Scene's server state and simulated frames. The first
 * Engine.Frame runs GlobalManager.Start, which fetches the chest state and passes it to the
 * manager, and later frames run the manager's Update, which is expected to fetch again once a
 * deadline passes. Tests read the manager's lists, deadlines and prices, or the messages
 * GameServer recorded, listed by Sent.
 */
using System;
using System.Linq;
using Com.Dorvoro.Mango.Gamelogic.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using Xunit;

public class ChestsTests : Scene
{
	private ChestsManager chests { get { return ChestsManager.Get; } }

	[Fact]
	public void StartHandsTheServersChestsToTheManagerAndLaterResponsesFollow()
	{
		Engine.Frame(1);
		// The middle duel chest was sent with no items and is expected back as a null slot.
		Assert.Equal(new int?[] { 3, null, 3 }, chests.duelChests.Select(e => e?.Id));
		Assert.Equal(1, chests.freeChests.Single().Id);
		Assert.Equal(2, chests.roundChests.Single().Id);
		// The clock has not moved since the reply, so 600 seconds to the next free chest becomes
		// now plus 600.
		Assert.Equal(Time.realtimeSinceStartup + 600, chests.nextFreeChestTime);
		Assert.Equal(Time.realtimeSinceStartup + 300, chests.nextAdChestTime);
		// SecondsToNextRoundChest was left at 0, which means no timer, so no deadline is kept.
		Assert.Null(chests.nextRoundChestTime);
		Assert.False(chests.RoundChestReady);

		GameServer.chests.WonRoundsNumber = 3;
		chests.ChestsUpdate();
		Assert.True(chests.RoundChestReady);
	}

	[Fact]
	public void UpdateAsksAgainOnceADeadlinePassesAndOnlyOnceWhileOutstanding()
	{
		Engine.Frame(1);
		GameServer.received.Clear();
		// 599 seconds after the reply, one short of the free chest's 600; the next 2 seconds pass
		// it.
		Engine.Frame(599);
		Assert.Empty(GameServer.received);
		Engine.Frame(2);
		Assert.Single(GameServer.received);
		GameServer.chests = null;
		Engine.Frame(601);
		Engine.Frame(1);
		Assert.Equal(2, GameServer.received.Count);
	}

	[Fact]
	public void AnOpeningDuelChestWithNoTimerAsksAndIsOpenedUnderASecondBeforeItsDeadline()
	{
		GameServer.chests.SecondsToDuelChestOpen = 0;
		Engine.Frame(1);
		GameServer.received.Clear();
		// The answer to the request made for the zero timer; it sets 2 seconds, and 1.25 seconds
		// later, 0.75 before the deadline, the chest is expected opened.
		GameServer.chests.SecondsToDuelChestOpen = 2;
		Engine.Frame(1);
		Assert.Single(GameServer.received);
		Assert.True(chests.duelChests[0].IsOpening);
		Engine.Frame(1.25f);
		Assert.True(chests.duelChests[0].IsOpened);
		Assert.False(chests.duelChests[0].IsOpening);
	}

	[Fact]
	public void OpeningAndBuyingSendTheMessageForTheChestsKind()
	{
		Engine.Frame(1);
		GameServer.received.Clear();
		chests.OpenChest(chests.freeChests[0]);
		chests.OpenChest(chests.roundChests[0]);
		chests.OpenChest(chests.duelChests[2]);
		chests.OpenChest(new Chest { Id = 3 });
		chests.OpenAdChest();
		chests.BuyChest(chests.duelChests[0]);
		chests.freeChests.Clear();
		chests.OpenChest(chests.adChests[0]);
		// A chest in no list goes out as index -1; once the free list is emptied, the ad chest is
		// expected to send AdChestOpen.
		Assert.Equal("FreeChestOpen{}\nRoundChestOpen{}\nDuelChestOpen{\"Index\":2}\nDuelChestOpen{\"Index\":-1}\nAdChestOpen{}\nBuyShopChest{\"Id\":3}\nAdChestOpen{}", Sent());
	}

	[Fact]
	public void InstantOpenIsPricedByTimeLeftAndSendsTheIndexOnlyWhileAnotherChestOpens()
	{
		Engine.Frame(1);
		// Right after the reply the duel chest has 900 seconds left, expected to cost 10.
		Assert.Equal(10, chests.GetDuelChestInstantOpenPrice());
		GameServer.received.Clear();
		chests.InstantChestOpen(2);
		chests.InstantChestOpen(0);
		chests.InstantChestOpen(1);
		// Index 0 is the opening chest itself and index 1 the empty slot, so both go out as -1.
		Assert.Equal("ChestInstantOpen{\"Index\":2}\nChestInstantOpen{\"Index\":-1}\nChestInstantOpen{\"Index\":-1}", Sent());
		chests.duelChests[0].IsOpening = false;
		Assert.Equal(0, chests.GetDuelChestInstantOpenPrice());
		chests.duelChests[0].IsOpening = true;
		chests.duelChestOpenTime = null;
		Assert.Equal(0, chests.GetDuelChestInstantOpenPrice());
	}

	[Fact]
	public void ChestModelsAreThoseOfTheCurrentFishery()
	{
		Assert.Equal(1, chests.GetFreeChestModel().id);
		Assert.Equal(2, chests.GetRoundChestModel().id);
		Singleton<UnlocksManager>.Get.currentFisheryId = 2;
		Assert.Equal(4, chests.GetFreeChestModel().id);
		// Fishery 2 has a free chest model but no round one in the model data, so the lookup is
		// expected to throw.
		Assert.Throws<InvalidOperationException>(() => chests.GetRoundChestModel());
	}

	[Fact]
	public void ItemsGetLocalizedNameTypeAndLabel()
	{
		Func<string, int, string> text = (type, id) =>
		{
			NameAndType result = ChestItemType.GetItemNameAndType(new Item { Type = type, ModelId = id });
			return result.name + "|" + result.type + "|" + result.yourValue;
		};
		Assert.Equal("Coins|Resource|Your coins", text(ChestItemType.SOFT_CURRENCY, 0));
		Assert.Equal("Pearls|Resource|Your pearls", text(ChestItemType.HARD_CURRENCY, 0));
		Assert.Equal("Powerplay|DOUBLE CATCH|Charges", text(ChestItemType.POWERPLAY, 1));
		Assert.Equal("Rare|REEL|", text(ChestItemType.GEAR, 2));
		Assert.Equal("||", text("unknown", 0));
	}
}
