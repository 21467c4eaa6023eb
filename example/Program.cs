// The start: plays the engine's part (the server stand-in's state, the scene's objects, frames),
// then uses the windows once as the rest of the game would.
using System;
using System.Collections.Generic;
using Com.Dorvoro.Mango.Gamelogic.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;
using Common.Managers;
using UnityEngine;
using UnityEngine.UI;

// The chest state the first ChestsRequest gets: two duel chests, the first opening with two items
// and the second sent bare, plus one free chest with two currency items.
GameServer.chests = new ChestsResponse
{
	WonRoundsNumber = 2,
	SecondsToDuelChestOpen = 900,
	SecondsToNextFreeChest = 600,
	DuelChests = new List<Chest>
	{
		new Chest { Id = 3, IsOpening = true, Items = new List<Item> { new Item { Type = ChestItemType.GEAR, ModelId = 2 }, new Item { Type = ChestItemType.POWERPLAY, ModelId = 1 } } },
		new Chest { Id = 3 },
	},
	FreeChests = new List<Chest> { new Chest { Id = 1, Items = new List<Item> { new Item { Type = ChestItemType.SOFT_CURRENCY }, new Item { Type = ChestItemType.HARD_CURRENCY } } } },
};
// The coin reward every AdRequest is answered with, shown by the free coins popup when it opens.
GameServer.reward = 50;

// SoundManager is added before GlobalManager because AddComponent runs Awake at once, and
// GlobalManager.Awake looks up the SoundManager on the same object.
GameObject global = new GameObject("GlobalManager");
global.AddComponent<AudioSource>();
global.AddComponent<SoundManager>();
global.AddComponent<GlobalManager>();
GameObject slot = new GameObject("FreeCoinsSlot");
slot.AddComponent<FreeCoinsSlot>().amountText = new GameObject("Amount").AddComponent<Text>();
HeyzapManagerV2 ads = new GameObject("Ads").AddComponent<HeyzapManagerV2>();
// The first frame runs GlobalManager.Start, which fetches the chest state and hands the reply to
// ChestsManager.Init.
Engine.Frame(0.02f);

ChestsManager chests = ChestsManager.Get;
foreach (var (kind, list) in new[] { ("duel", chests.duelChests), ("free", chests.freeChests) })
{
	foreach (Chest chest in list)
	{
		// A null entry stands for an empty slot, so its items fall back to an empty list below.
		Console.WriteLine(chest == null ? $"{kind}: empty slot" : $"{kind}: chest {chest.Id}{(chest.IsOpening ? ", opening" : "")}");
		foreach (Item item in chest?.Items ?? new List<Item>())
		{
			NameAndType text = ChestItemType.GetItemNameAndType(item);
			Console.WriteLine($"  {text.name} | {text.type} | {text.yourValue}");
		}
	}
}
Console.WriteLine($"duel chest instant-open price: {chests.GetDuelChestInstantOpenPrice()}");

FreeCoinsPopup popup = Singleton<WindowManager>.Get.Push<FreeCoinsPopup>();
Console.WriteLine($"free coins popup offers: {popup.connector.freeCoinsAmountText.text}");
// Raised before the click so the slot's refresh after the watched ad shows 75, not the 50 the
// popup opened with.
GameServer.reward = 75;
ads.adsAvailable = true;
ads.status = HeyzapManagerV2.RewardedAdCallbackType.VIDEO_WATCHED_TILL_END;
popup.connector.watchButton.onClick.Invoke();
Engine.Frame(0.02f);
Console.WriteLine($"ad watched; free coins slot now offers: {slot.GetComponent<FreeCoinsSlot>().amountText.text}");
