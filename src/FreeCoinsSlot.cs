using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin reward that the FreeGift ad gives now.
/// </summary>
public class FreeCoinsSlot : MonoBehaviour
{
	public Text amountText;

	public void ForceRefresh()
	{
		AdRequest msg = new AdRequest {AdPlacement = AdPlacement.FreeGift};
		ConnectionHandler.Get.SendRequest<AdResponse>(msg, (AdResponse response) =>
		{
			amountText.text = response.Reward.ToString();
		});
	}
}
