/*
 * Countdown popup offering to keep lost coins by watching a rewarded ad. Start loads the duration
 * and close-button delay from Model, asks the server for the saved percentage shown in the text,
 * and starts two coroutines: one closes the popup when time runs out, one reveals the close
 * button. Update runs the visible countdown, freezing stops the coroutines and unfreezing restarts
 * them from the time left.
 */
using System.Collections;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;

public class KeepCoinsPopup : AWindow<KeepCoinsPopupConnector>
{
	private int showCloseButtonSeconds;
	/// <summary>
	/// Both defaults are replaced by Model values in Start.
	/// </summary>
	private int forceCloseTotalSeconds = 10;
	
	private float timerSeconds = 10f;

	public KeepCoinsPopup()
		: base("GUI/Ads/WatchToKeepCoins", ESortLayer.POPUP)
	{
		isFullScreen = false;
		
		connector.closeButton.onClick.AddListener(OnClose);
		connector.watchButton.onClick.AddListener(OnWatch);
	}

	public void Start()
	{
		timerSeconds = Model.Get.keepMoneyDuration;
		forceCloseTotalSeconds = Model.Get.keepMoneyDuration;
		showCloseButtonSeconds = Model.Get.keepMoneyExitTimer;

		AdRequest msg = new AdRequest {AdPlacement = AdPlacement.SaveLostMoney};
		
		ConnectionHandler.Get.SendRequest<AdResponse>(msg, (AdResponse response) =>
		{
			// The percentage from the reply is passed to L.Loc with the key, and literal
			// backslash-n sequences in the returned text become real line breaks.
			connector.descriptionText.text = L.Loc("watch_to_save_coins", "0", response.PercentSaved.ToString()).Replace("\\n", "\n");
		});
		
		
		connector.timerProgressImage.fillAmount = 1;
		connector.timerText.text = timerSeconds.ToString("F0");

		connector.StartCoroutine(ForceClose(forceCloseTotalSeconds));
		connector.StartCoroutine(ShowCloseButton(showCloseButtonSeconds));
	}

	private void OnClose()
	{
		connector.StopAllCoroutines();
		Singleton<WindowManager>.Get.Pop<KeepCoinsPopup>();
	}

	private void OnWatch()
	{
		if (BetterSingleton<Common.Managers.HeyzapManagerV2>.get.AreAnyAdsAvaible())
		{
			ShowAd();
		}
		else
		{
			Singleton<WindowManager>.Get.Pop<KeepCoinsPopup>();
			Singleton<WindowManager>.Get.Push<NoAdsPopup>();
		}
	}

	public override void OnFinish()
	{
	}

	public override void Update()
	{
		if (timerSeconds > 0)
		{
			timerSeconds -= Time.deltaTime;
			
			// The bar shows the fraction left, so 4 of 10 seconds gives 0.4; the text is rounded
			// to whole seconds.
			connector.timerProgressImage.fillAmount = timerSeconds/forceCloseTotalSeconds;
			connector.timerText.text = timerSeconds.ToString("F0");
		}
	}

	public override void OnFreeze()
	{
		connector.StopAllCoroutines();
	}
	
	public override void OnUnfreeze()
	{
		connector.StartCoroutine(ForceClose(timerSeconds));
		// Delays are recomputed from the time left: with 10 total, a 3-second close delay and 8
		// seconds left, the popup closes in 8 and the button appears in 3 - (10 - 8) = 1; once
		// that delay has passed the value is zero or negative.
		connector.StartCoroutine(ShowCloseButton(showCloseButtonSeconds - (forceCloseTotalSeconds - timerSeconds)));
	}
	
	IEnumerator ForceClose(float timer)
	{
		yield return new WaitForSeconds(timer);
		OnClose();
	}

	IEnumerator ShowCloseButton(float timer)
	{
		yield return new WaitForSeconds(timer);
		connector.closeButton.gameObject.SetActive(true);
	}
	
	
	private void ShowAd()
	{
		BetterSingleton<Common.Managers.HeyzapManagerV2>.get.ShowRewardedAd("keep_coins", (status) =>
		{
			if (status == Common.Managers.HeyzapManagerV2.RewardedAdCallbackType.VIDEO_WATCHED_TILL_END
				|| status == Common.Managers.HeyzapManagerV2.RewardedAdCallbackType.VIDEO_NOT_WATCHED_TILL_END
				|| status == Common.Managers.HeyzapManagerV2.RewardedAdCallbackType.CLICK)
			{
				AdWatchedRequest msg = new AdWatchedRequest {AdPlacement = AdPlacement.SaveLostMoney};
				ConnectionHandler.Get.SendRequest<AdWatchedResponse>(msg, OnAdResponse);
			}
		});
	}
	
	private void OnAdResponse(AdWatchedResponse response)
	{
		BetterSingleton<FreeCoinsSlot>.get.ForceRefresh();
		OnClose();
	}
}
