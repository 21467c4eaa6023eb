using Com.Dorvoro.Mango.Pvp.Messages;
using Common.Managers;
using UnityEngine;
using Xunit;

public class WindowsTests : Scene
{
	private WindowManager windows { get { return Singleton<WindowManager>.Get; } }

	private KeepCoinsPopup OpenKeepCoinsPopup()
	{
		// Shown in the description as the share a watched ad keeps.
		GameServer.percentSaved = 40;
		KeepCoinsPopup popup = windows.Push<KeepCoinsPopup>();
		// The prefab lays the close button out hidden.
		popup.connector.closeButton.gameObject.SetActive(false);
		popup.Start();
		return popup;
	}

	[Fact]
	public void ChoiceWindowShowsItsTextsAndEachButtonRunsItsActionThenCloses()
	{
		int left = 0;
		ChoiceWindow window = windows.Push<ChoiceWindow>();
		// Arguments: title, info, left action and text, right action and text; the right action is
		// null.
		window.Start("title", "info", () => left++, "yes", null, "no");
		Assert.Equal("title info yes no", string.Join(" ", window.connector.titleText.text, window.connector.infoText.text, window.connector.leftButtonText.text, window.connector.rightButtonText.text));
		window.connector.leftButton.onClick.Invoke();
		Assert.Equal(1, left);
		Assert.False(IsOpen<ChoiceConnector>());
		windows.Push<ChoiceWindow>().Start("", "", null, "", null, "");
		// No NoAdsPopup is open, so this Pop leaves the choice window alone.
		windows.Pop<NoAdsPopup>();
		Assert.True(IsOpen<ChoiceConnector>());
		Object.FindObjectOfType<ChoiceConnector>().rightButton.onClick.Invoke();
		Assert.False(IsOpen<ChoiceConnector>());
	}

	[Fact]
	public void FreeCoinsPopupShowsTheRewardAndAWatchedAdRefreshesTheSlotAndCloses()
	{
		GameServer.reward = 50;
		FreeCoinsPopup popup = windows.Push<FreeCoinsPopup>();
		Assert.Equal("50", popup.connector.freeCoinsAmountText.text);
		GameServer.reward = 75;
		ads.adsAvailable = true;
		// A clicked ad still counts: AdWatchedRequest goes out for FreeGift and the slot refreshes
		// to the new reward.
		ads.status = HeyzapManagerV2.RewardedAdCallbackType.CLICK;
		popup.connector.watchButton.onClick.Invoke();
		Assert.False(popup.connector.watchButton.interactable);
		Assert.Contains("AdWatchedRequest{\"AdPlacement\":0}", Sent());
		Assert.Equal("75", slotText.text);
		Assert.False(IsOpen<FreeCoinsPopupConnector>());
	}

	[Fact]
	public void FreeCoinsPopupSendsNothingOnAFailedAdAndOpensNoAdsPopupWithoutAds()
	{
		FreeCoinsPopup popup = windows.Push<FreeCoinsPopup>();
		// The status keeps its default, FAILED, so nothing is sent and the popup stays.
		ads.adsAvailable = true;
		popup.connector.watchButton.onClick.Invoke();
		Assert.DoesNotContain("AdWatchedRequest", Sent());
		Assert.True(IsOpen<FreeCoinsPopupConnector>());
		ads.adsAvailable = false;
		popup.connector.watchButton.onClick.Invoke();
		Assert.False(IsOpen<FreeCoinsPopupConnector>());
		Object.FindObjectOfType<NoAdsPopupConnector>().closeButton.onClick.Invoke();
		Assert.False(IsOpen<NoAdsPopupConnector>());
		windows.Push<FreeCoinsPopup>().connector.closeButton.onClick.Invoke();
		Assert.False(IsOpen<FreeCoinsPopupConnector>());
	}

	[Fact]
	public void KeepCoinsPopupCountsDownShowsItsCloseButtonAndClosesItself()
	{
		KeepCoinsPopup popup = OpenKeepCoinsPopup();
		Assert.Equal("You lost 0 coins.\nWatch a video to keep 40% of them!", popup.connector.descriptionText.text);
		// After 2.75 seconds the timer reads 7 with fill 0.725; the close button appears at 3, and
		// the popup is still open at 9.75 and gone at 10.
		Frames(2.75f);
		Assert.Equal("7", popup.connector.timerText.text);
		Assert.Equal(0.725f, popup.connector.timerProgressImage.fillAmount, 3);
		Assert.False(popup.connector.closeButton.gameObject.activeSelf);
		Frames(0.25f);
		Assert.True(popup.connector.closeButton.gameObject.activeSelf);
		Frames(6.75f);
		Assert.True(IsOpen<KeepCoinsPopupConnector>());
		Frames(0.25f);
		Assert.False(IsOpen<KeepCoinsPopupConnector>());
	}

	[Fact]
	public void KeepCoinsPopupWaitsWhileAnotherWindowIsOnTopAndGoesOnAfter()
	{
		KeepCoinsPopup popup = OpenKeepCoinsPopup();
		Frames(2);
		windows.Push<NoAdsPopup>();
		// Only the top window is updated, so 20 seconds under NoAdsPopup leave the timer at 8.
		Frames(20);
		Assert.Equal("8", popup.connector.timerText.text);
		Assert.False(popup.connector.closeButton.gameObject.activeSelf);
		Object.FindObjectOfType<NoAdsPopupConnector>().closeButton.onClick.Invoke();
		// Back on top, it shows the close button after one more second, 3 in all, and closes 7
		// seconds later, 10 in all.
		Frames(0.75f);
		Assert.False(popup.connector.closeButton.gameObject.activeSelf);
		Frames(0.25f);
		Assert.True(popup.connector.closeButton.gameObject.activeSelf);
		Frames(7);
		Assert.False(IsOpen<KeepCoinsPopupConnector>());
	}

	[Fact]
	public void KeepCoinsPopupClosesOnAWatchedAdAndGivesWayToNoAdsPopupWithoutAds()
	{
		OpenKeepCoinsPopup();
		GameServer.reward = 60;
		ads.adsAvailable = true;
		// An unfinished video is still expected to send AdWatchedRequest, for SaveLostMoney, and
		// refresh the slot to 60.
		ads.status = HeyzapManagerV2.RewardedAdCallbackType.VIDEO_NOT_WATCHED_TILL_END;
		Object.FindObjectOfType<KeepCoinsPopupConnector>().watchButton.onClick.Invoke();
		Assert.Contains("AdWatchedRequest{\"AdPlacement\":1}", Sent());
		Assert.Equal("60", slotText.text);
		Assert.False(IsOpen<KeepCoinsPopupConnector>());
		ads.adsAvailable = false;
		// Without ads the popup is expected to close and give way to NoAdsPopup.
		OpenKeepCoinsPopup().connector.watchButton.onClick.Invoke();
		Assert.False(IsOpen<KeepCoinsPopupConnector>());
		Assert.True(IsOpen<NoAdsPopupConnector>());
	}
}
