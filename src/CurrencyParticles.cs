/*
 * Plays a currency particle burst through an Animator: SetParticles places the emitter and its
 * middle and end points, PlayParticles fires the burst and StopParticles returns to idle.
 */
using Com.Dorvoro.Mango.Gamelogic.Messages;
using UnityEngine;

public class CurrencyParticles : MonoBehaviour
{
	public GameObject particles;
	public Transform middlePoin;
	public Transform endPoint;
	public Animator animator;

	private const string BURST_TRIGGER = "Burst";

	public void SetParticles(Vector3 position, Vector3 middlePos, Vector3 endPos)
	{
		particles.transform.position = position;
		middlePoin.position = middlePos;
		endPoint.position = endPos;
	}

	public void PlayParticles()
	{
		animator.ResetTrigger("Idle");
		animator.SetTrigger(BURST_TRIGGER);
		PlaySound();
	}

	public void StopParticles()
	{
		animator.SetTrigger("Idle");
	}

	/// <summary>
	/// Hook for subclasses; the base plays nothing.
	/// </summary>
	protected virtual void PlaySound()
	{
	}
}
