/*
 * Holds the text, timer bar and buttons that KeepCoinsPopup updates and wires up.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeepCoinsPopupConnector : MonoBehaviour
{
	public Text descriptionText;
	public Text timerText;
	public Image timerProgressImage;
	
	public Button closeButton;
	public Button watchButton;
}
