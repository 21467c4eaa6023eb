/*
 * Popup offering coins for watching a rewarded ad. Building it wires both buttons and asks the
 * server what the FreeGift placement pays, showing the amount when the reply arrives. A watched ad
 * sends an AdWatchedRequest, whose reply refreshes the FreeCoinsSlot and closes the popup.
 */
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinsPopup : AWindow<FreeCoinsPopupConnector>
{
	public FreeCoinsPopup()
		: base("GUI/Ads/WatchToGetFreeCoins", ESortLayer.POPUP)
	{
		isFullScreen = false;

		connector.closeButton.onClick.AddListener(OnClose);
		connector.watchButton.onClick.AddListener(OnWatch);

		AdRequest msg = new AdRequest {AdPlacement = AdPlacement.FreeGift};

		ConnectionHandler.Get.SendRequest<AdResponse>(msg, (AdResponse response) =>
		{
			connector.freeCoinsAmountText.text = response.Reward.ToString();
		});
	}
	
	private void OnClose()
	{
		Singleton<WindowManager>.Get.Pop<FreeCoinsPopup>();
	}

	private void OnWatch()
	{
		// The watch button is disabled at once so repeated taps can't start a second ad; with no
		// ad available this popup is replaced by NoAdsPopup.
		connector.watchButton.interactable = false;
		if (BetterSingleton<Common.Managers.HeyzapManagerV2>.get.AreAnyAdsAvaible())
		{
			ShowAd();
		}
		else
		{
			Singleton<WindowManager>.Get.Pop<FreeCoinsPopup>();
			Singleton<WindowManager>.Get.Push<NoAdsPopup>();
		}
	}
	
	private void ShowAd()
	{
		BetterSingleton<Common.Managers.HeyzapManagerV2>.get.ShowRewardedAd("free_coins", (status) =>
		{
			// These three statuses report the view to the server; any other status sends nothing
			// and leaves the popup open with the watch button disabled.
			if (status == Common.Managers.HeyzapManagerV2.RewardedAdCallbackType.VIDEO_WATCHED_TILL_END
				|| status == Common.Managers.HeyzapManagerV2.RewardedAdCallbackType.VIDEO_NOT_WATCHED_TILL_END
				|| status == Common.Managers.HeyzapManagerV2.RewardedAdCallbackType.CLICK)
			{
				AdWatchedRequest msg = new AdWatchedRequest {AdPlacement = AdPlacement.FreeGift};
				Singleton<ConnectionHandler>.Get.SendRequest<AdWatchedResponse>(msg, OnAdResponse);
			}
		});
	}
	
	private void OnAdResponse(AdWatchedResponse response)
	{
		BetterSingleton<FreeCoinsSlot>.get.ForceRefresh();
		OnClose();
	}
	
	public override void OnFinish()
	{
	}
	
	public override void Update()
	{
	}
	
	public override void OnFreeze()
	{
	}
	
	public override void OnUnfreeze()
	{
	}
}
