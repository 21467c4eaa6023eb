using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;

/// <summary>
/// The start: asks the server for the chests and runs the managers every frame.
/// </summary>
public class GlobalManager : MonoBehaviour
{
	public static GlobalManager instance;

	public SoundManager soundManager;

	private void Awake()
	{
		instance = this;
		soundManager = gameObject.GetComponent<SoundManager>();
	}

	private void Start()
	{
		ConnectionHandler.Get.SendRequest<ChestsResponse>(new ChestsRequest(), ChestsManager.Get.Init);
	}

	private void Update()
	{
		ChestsManager.Get.Update();
		Singleton<WindowManager>.Get.Update();
	}
}
