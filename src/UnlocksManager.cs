/// <summary>
/// What the player has reached; play starts at the first fishery.
/// </summary>
public class UnlocksManager : Singleton<UnlocksManager>
{
	public int currentFisheryId = Model.Get.fisheries[0];
}
