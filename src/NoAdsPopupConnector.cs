/*
 * Holds the close button that NoAdsPopup wires to closing itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoAdsPopupConnector : MonoBehaviour
{
	public Button closeButton;
}
