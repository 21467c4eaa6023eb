/*
 * Holds the reward text and the close and watch buttons that FreeCoinsPopup wires up.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeCoinsPopupConnector : MonoBehaviour
{
	public Text freeCoinsAmountText;
	
	public Button closeButton;
	public Button watchButton;
}
