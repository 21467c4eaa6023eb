/*
 * Popup shown when no rewarded ad is available; its only control, the close button, pops it from
 * the window stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoAdsPopup : AWindow<NoAdsPopupConnector>
{
	public NoAdsPopup()
		: base("GUI/Ads/NoAds", ESortLayer.POPUP)
	{
		isFullScreen = false;
		connector.closeButton.onClick.AddListener(OnClose);
	}
	
	private void OnClose()
	{
		Singleton<WindowManager>.Get.Pop<NoAdsPopup>();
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
