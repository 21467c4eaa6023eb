using UnityEngine;

/// <summary>
/// Plays sound effects through the AudioSource on its object.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioClip softCurrencyParticles = new AudioClip();

	public void PlaySingle(AudioClip clip)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
