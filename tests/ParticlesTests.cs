/*
 * Checks the particle bursts and the coins transfer test button through the stub Animator's
 * pending triggers and the AudioSource on the scene's GlobalManager object. Place wires a burst of
 * any CurrencyParticles type to fresh transforms and to an Animator on its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParticlesTests : Scene
{
	private static T Place<T>(GameObject particles) where T : CurrencyParticles
	{
		T burst = new GameObject("Particles").AddComponent<T>();
		burst.particles = particles;
		burst.middlePoin = new GameObject("Middle").transform;
		burst.endPoint = new GameObject("End").transform;
		burst.animator = burst.gameObject.AddComponent<Animator>();
		return burst;
	}

	[Fact]
	public void CurrencyParticlesMoveThePointsAndSetTheTriggersWithoutSound()
	{
		GameObject particles = new GameObject("Coins");
		CurrencyParticles burst = Place<CurrencyParticles>(particles);
		// Puts the particles, middle and end points at x 1, 2 and 3.
		burst.SetParticles(new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0));
		Assert.Equal(new[] { 1f, 2f, 3f }, new[] { particles.transform.position.x, burst.middlePoin.position.x, burst.endPoint.position.x });
		burst.StopParticles();
		// Stopped first, so Idle is pending, yet after Play only Burst is expected to be pending.
		burst.PlayParticles();
		Assert.Equal(new[] { "Burst" }, burst.animator.pendingTriggers);
		burst.StopParticles();
		Assert.Contains("Idle", burst.animator.pendingTriggers);
		Assert.Empty(global.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void CoinParticlesPlayTheSoftCurrencySoundOnce()
	{
		CoinParticles burst = Place<CoinParticles>(new GameObject("Coins"));
		burst.PlayParticles();
		Assert.Contains("Burst", burst.animator.pendingTriggers);
		// The clip is the SoundManager's softCurrencyParticles, played once through the global
		// AudioSource.
		Assert.Equal(new[] { global.GetComponent<SoundManager>().softCurrencyParticles }, global.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void TestButtonSetsBurstFromTheFrameAfterItIsPlaced()
	{
		CoinsTransferTestButton test = new GameObject("Test").AddComponent<CoinsTransferTestButton>();
		test.animator = test.gameObject.AddComponent<Animator>();
		test.button = new GameObject("Button").AddComponent<Button>();
		// The frame runs the button's Start; the click after it is expected to set Burst with no
		// sound.
		Engine.Frame(1);
		test.button.onClick.Invoke();
		Assert.Equal(new[] { "Burst" }, test.animator.pendingTriggers);
		Assert.Empty(global.GetComponent<AudioSource>().played);
	}
}
