/*
 * A two-button popup: Start fills in the title, message and button labels, and each button runs
 * its optional action and then pops the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChoiceConnector : MonoBehaviour
{
	public Text titleText;
	public Text infoText;
	
	public Button leftButton;
	public Button rightButton;

	public Text leftButtonText;
	public Text rightButtonText;

}

public class ChoiceWindow : AWindow<ChoiceConnector>
{
	public ChoiceWindow() : base("GUI/ChoiceWindow/ChoiceWindow", ESortLayer.POPUP)
	{
		isFullScreen = false;
	}

	public void Start(string labelText, string infoText, Action onLeftButton, string leftButtonLabel, Action onRightButton, string rightButtonLabel)
	{
		connector.titleText.text = labelText;
		connector.infoText.text = infoText;
		connector.leftButtonText.text = leftButtonLabel;
		connector.rightButtonText.text = rightButtonLabel;
		// Listeners are added rather than replaced, so each further call to Start adds one more
		// handler per button. The action runs before the pop, and a null action only closes the
		// window.
		connector.leftButton.onClick.AddListener(() =>
		{
			if (onLeftButton != null)
			{
				onLeftButton();
			}
			Singleton<WindowManager>.Get.Pop<ChoiceWindow>();	
		});
		connector.rightButton.onClick.AddListener(() =>
		{
			if (onRightButton != null)
			{
				onRightButton();
			}
			Singleton<WindowManager>.Get.Pop<ChoiceWindow>();	
		});
	}

	public override void OnFreeze()
	{
	}

	public override void OnUnfreeze()
	{
	}

	public override void Update()
	{
	}

	public override void OnFinish()
	{
	}
}
