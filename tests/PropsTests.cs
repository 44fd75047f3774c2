/*
 * Checks three level props: the trigger that makes the girl wave, the Cheater sign that unlocks
 * the package after five visible taps, and the catapult's delayed, one-time firing. The tests
 * drive them by messages and stepped frames.
 */
using UnityEngine;
using Xunit;

public class PropsTests : World
{
	[Fact]
	public void TheGirlWavesWhenTheBikeRidesIntoTheTrigger ()
	{
		Girl girl = new GameObject ("Girl").AddComponent<Girl> ();
		girl.gameObject.AddComponent<Animation> ();
		AnimationTrigger trigger = new GameObject ("Trigger").AddComponent<AnimationTrigger> ();
		trigger.girl = girl;
		trigger.SendMessage ("OnTriggerEnter", new GameObject ("Bike").AddComponent<Collider> ());
		Assert.True (girl.animation.IsPlaying ("wave"));
		// The trigger's component is gone after firing, but its object remains.
		Assert.True (!trigger && trigger.gameObject);
	}

	[Fact]
	public void FiveTapsOnTheCheaterUnlockTheWholePackage ()
	{
		Cheater cheater = CreateCheater ();
		for (int i = 0; i < 5; i++)
			Tap (0);
		Assert.Equal (13, App.CurrentPackage.PassedLevel);
		Assert.False (cheater.gameObject);
	}

	[Fact]
	public void OnlyVisibleTapsOnTheColliderCount ()
	{
		Cheater cheater = CreateCheater ();
		Tap (5);
		Tap (0);
		Tap (0);
		Tap (0);
		cheater.SendMessage ("OnBecameInvisible");
		Tap (0);
		cheater.SendMessage ("OnBecameVisible");
		Tap (0);
		// Four taps count so far: the one at x 5 misses and the one while invisible is ignored, so
		// the next tap is the fifth and unlocks.
		Assert.Equal (-1, App.CurrentPackage.PassedLevel);
		Tap (0);
		Assert.Equal (13, App.CurrentPackage.PassedLevel);
	}

	[Fact]
	public void TheCatapultFiresOnceAfterItsTimerForAboutTwoSeconds ()
	{
		GameObject arm = new GameObject ("Catapult");
		Rigidbody body = arm.AddComponent<Rigidbody> ();
		CatapultAngular catapult = arm.AddComponent<CatapultAngular> ();
		catapult.moment = new Vector3 (0, 0, 5);
		Application.Step ();
		catapult.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("Bike") });
		Assert.Equal (0, AwakeSteps (body, 45));
		// No wake comes in the first 45 steps (0.9 s), then about 100 awake steps, some 2 s, and
		// none for a second collision.
		Assert.InRange (AwakeSteps (body, 200), 99, 101);
		catapult.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("Bike") });
		Assert.Equal (0, AwakeSteps (body, 200));
	}

	private static int AwakeSteps (Rigidbody body, int steps)
	{
		int awake = 0;
		for (int i = 0; i < steps; i++)
		{
			Application.Step ();
			if (!body.IsSleeping ())
				awake++;
		}
		return awake;
	}

	private static Cheater CreateCheater ()
	{
		// Camera.main finds this camera at the origin for the taps' rays.
		new GameObject ("Camera").AddComponent<Camera> ();
		Cheater cheater = new GameObject ("Sign").AddComponent<Cheater> ();
		cheater.gameObject.AddComponent<Collider> ();
		cheater.gameObject.AddComponent<Unlocker> ();
		cheater.transform.position = new Vector3 (0, 0, 10);
		cheater.SendMessage ("OnBecameVisible");
		return cheater;
	}

	private static void Tap (float x)
	{
		// The ray starts at (x, 0, 0) along +z and hits the 1-unit box at (0, 0, 10) only when x
		// is within 0.5.
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2 (x, 0) } };
		Application.Step ();
		Input.touches = new Touch[0];
		Step (12);
	}
}
