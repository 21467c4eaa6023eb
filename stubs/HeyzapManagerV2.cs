// Stand-in for the ad network, which can't run here: no ad is available until a run says so, and
// a shown ad calls back at once with the status that the run set.
using System;
using UnityEngine;

namespace Common.Managers
{
	public class HeyzapManagerV2 : MonoBehaviour
	{
		public enum RewardedAdCallbackType
		{
			FAILED,
			VIDEO_WATCHED_TILL_END,
			VIDEO_NOT_WATCHED_TILL_END,
			CLICK
		}

		public bool adsAvailable;
		public RewardedAdCallbackType status;

		public bool AreAnyAdsAvaible()
		{
			return adsAvailable;
		}

		public void ShowRewardedAd(string tag, Action<RewardedAdCallbackType> callback)
		{
			callback(status);
		}
	}
}
