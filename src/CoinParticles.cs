/*
 * Currency particles that also play the soft-currency sound, after the base class's sound, when
 * the burst starts.
 */
using Com.Dorvoro.Mango.Gamelogic.Messages;
using UnityEngine;

public class CoinParticles : CurrencyParticles
{
	protected override void PlaySound()
	{
		base.PlaySound();
		GlobalManager.instance.soundManager.PlaySingle(GlobalManager.instance.soundManager.softCurrencyParticles);
	}
}
