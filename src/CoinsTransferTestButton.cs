/*
 * Fires the animator's Burst trigger each time the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinsTransferTestButton : MonoBehaviour
{
	public Animator animator;
	public Button button;
	
	public void Start()
	{
		button.onClick.AddListener(() =>
		{
			animator.SetTrigger("Burst");
		});
	}
}
