using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Dorvoro.Mango.Gamelogic.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;
using Common.Managers;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears what the last test left, sets the server stand-in's chest state and places the scene's
/// objects as the game does. Frames are whole quarters of a second, so the clock stays exact.
/// </summary>
public abstract class Scene
{
	protected readonly GameObject global = new GameObject("GlobalManager");
	protected readonly HeyzapManagerV2 ads;
	protected readonly Text slotText = new GameObject("Amount").AddComponent<Text>();

	protected Scene()
	{
		((IList)typeof(Engine).GetField("behaviours", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		foreach (Type type in new[] { typeof(ChestsManager), typeof(ConnectionHandler), typeof(WindowManager), typeof(UnlocksManager) })
		{
			typeof(Singleton<>).MakeGenericType(type).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		GameServer.received.Clear();
		GameServer.chests = new ChestsResponse
		{
			WonRoundsNumber = 2,
			SecondsToDuelChestOpen = 900,
			SecondsToNextFreeChest = 600,
			SecondsToNextAdChest = 300,
			DuelChests = new List<Chest> { Chest(3, true), new Chest { Id = 3 }, Chest(3, false) },
			FreeChests = new List<Chest> { Chest(1, false) },
			RoundChests = new List<Chest> { Chest(2, false) },
			AdChests = new List<Chest> { Chest(1, false) },
		};
		global.AddComponent<AudioSource>();
		global.AddComponent<SoundManager>();
		global.AddComponent<GlobalManager>();
		new GameObject("FreeCoinsSlot").AddComponent<FreeCoinsSlot>().amountText = slotText;
		ads = new GameObject("Ads").AddComponent<HeyzapManagerV2>();
	}

	private static Chest Chest(int id, bool opening)
	{
		return new Chest { Id = id, IsOpening = opening, Items = new List<Item> { new Item { Type = ChestItemType.SOFT_CURRENCY } } };
	}

	/// <summary>
	/// What the server stand-in got, one message a line: its type and its values.
	/// </summary>
	protected static string Sent()
	{
		return string.Join("\n", GameServer.received.Select(e => e.GetType().Name + JsonConvert.SerializeObject(e)));
	}

	protected static bool IsOpen<T>() where T : MonoBehaviour
	{
		return UnityEngine.Object.FindObjectOfType<T>() != null;
	}

	protected static void Frames(float seconds)
	{
		for (float left = seconds; left > 0; left -= 0.25f)
		{
			Engine.Frame(0.25f);
		}
	}
}
