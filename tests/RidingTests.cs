/*
 * Rides a level built by Scene.CreateLevel and checks how the bike responds to throttle and brake,
 * the crash with its timed restart, and the checkpoint. It reads wheel, exhaust and engine values
 * after fixed numbers of 0.02 s steps. Ride starts a level fresh; Restart builds the scene again,
 * as a reload needs.
 */
using UnityEngine;
using Xunit;

public class RidingTests : World
{
	[Fact]
	public void ThrottleDrivesTheRearWheelAndTheExhaustWithTheEngineSilent ()
	{
		Bike bike = Ride ();
		bike.throttle = 1;
		Application.Step ();
		Assert.True (bike.rearWheel.angularVelocity.x > 0);
		// Full throttle raises the rear wheel's drag from the idle 5 to 15, and the exhaust to 30
		// particles at speed 3.
		Assert.Equal (15, bike.rearWheel.angularDrag);
		Assert.Equal (30, bike.exhaust.minEmission);
		Assert.Equal (3, bike.exhaust.localVelocity.z);
		Assert.Equal (0, bike.GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void IdlingKeepsTheFloorsAndBrakingLocksOnlyAStillWheelAfterHalfASecond ()
	{
		Bike bike = Ride ();
		Assert.Equal (5, bike.rearWheel.angularDrag);
		Assert.Equal (5, bike.exhaust.minEmission);
		Assert.Equal (1.5f, bike.exhaust.localVelocity.z);
		bike.drag = true;
		bike.frontWheel.angularVelocity = new Vector3 (10, 0, 0);
		// 20 steps is 0.4 s: the brake drag is on but the wheel isn't locked. After 10 more, at
		// 0.6 s, the still rear wheel locks while the spinning front one stays free.
		Step (20);
		Assert.Equal (10000, bike.rearWheel.angularDrag);
		Assert.False (bike.rearWheel.freezeRotation);
		Step (10);
		Assert.True (bike.rearWheel.freezeRotation);
		Assert.False (bike.frontWheel.freezeRotation);
		bike.drag = false;
		Application.Step ();
		Assert.Equal (RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX, bike.rearWheel.constraints);
	}

	[Fact]
	public void ABoneOnTheGroundMakesTheBikeFallOnceAndRestartsTheLevel ()
	{
		Bike bike = Ride ();
		Bone bone = Object.FindObjectsOfType<Bone> ()[0];
		bone.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("Wall") });
		Assert.False (bike.GetComponent<Hit> ().enabled);
		// A second ground collision after the fall counts no further death.
		Crash ();
		Crash ();
		Assert.Equal (1, App.numberOfDeath);
		Assert.Equal (1, App.numberOfDeathInLevel);
		Assert.True (bike.GetComponent<Hit> ().enabled);
		Assert.Empty (bike.GetComponentsInChildren<Wheel> ());
		Assert.All (bike.GetComponentsInChildren<Rigidbody> (), r => Assert.Equal (0, (int)r.constraints));
		// The restart waits 2 s from the crash: 90 steps (1.8 s) leave the bike alive, and 20 more
		// (2.2 s) reload the level.
		Step (90);
		Assert.True (bike);
		Step (20);
		Assert.False (bike);
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ACheckpointSavesOnceAndTheRestartAfterACrashBeginsThere ()
	{
		Bike bike = Ride ();
		Checkpoint checkpoint = Object.FindObjectsOfType<Checkpoint> ()[0];
		checkpoint.SendMessage ("OnTriggerEnter", bike.collider);
		checkpoint.SendMessage ("OnTriggerEnter", bike.collider);
		Assert.Equal (20, checkpoint.emitter.particleCount);
		Assert.Contains (Object.FindObjectsOfType<AudioSource> (), s => s.clip == checkpoint.clip && s.isPlaying);
		Crash ();
		Step (110);
		// The death count is 1, so the new scene's Controller starts the bike at the checkpoint.
		// Ride then loads fresh and clears the checkpoint, so the next restart begins at the
		// origin.
		Assert.Equal (checkpoint.transform.position, Restart ().transform.position);
		Ride ();
		Crash ();
		Step (110);
		Assert.Equal (new Vector3 (), Restart ().transform.position);
	}

	[Fact]
	public void WithoutAControllerACheckpointStaysArmed ()
	{
		Bike bike = Scene.CreateLevel ();
		Object.Destroy (Controller.sharedController);
		Checkpoint checkpoint = Object.FindObjectsOfType<Checkpoint> ()[0];
		checkpoint.SendMessage ("OnTriggerEnter", bike.collider);
		Assert.True (checkpoint);
	}

	private static Bike Ride ()
	{
		App.LoadLevel (0);
		return Restart ();
	}

	private static Bike Restart ()
	{
		Bike bike = Scene.CreateLevel ();
		Application.Step ();
		return bike;
	}

	private static void Crash ()
	{
		Object.FindObjectsOfType<Bone> ()[0].SendMessage ("OnCollisionEnter", new Collision { gameObject = Scene.ground });
	}
}
