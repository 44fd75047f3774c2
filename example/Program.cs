/*
 * Drives one ride of the game by hand in the stub engine. It steps frames so the shared App
 * starts, loads the first level and builds its objects with Scene.CreateLevel, then throttles. It
 * fires the checkpoint trigger and a ground collision, and waits until the restart destroys the
 * bike. Each load or restart needs a new Scene.CreateLevel, since the stub's Application.LoadLevel
 * only destroys objects. It then finishes a level, tries level 6 unpaid and quits, printing App's
 * state after each stage.
 */
using UnityEngine;
using static System.Console;

// The start: does the engine's part for one short ride (creates what the scenes would hold, sends the
// engine's messages, steps frames) and prints what the game answers.
Screen.width = 1280;
Screen.dpi = 160;
App app = App.SharedApp;
Application.Step ();
WriteLine ("Started: shader LOD " + Shader.globalMaximumLOD + ", effects " + UserPrefs.Effects + ", music " + UserPrefs.MusicEnabled);

App.LoadLevel (0);
Bike bike = Scene.CreateLevel ();
bike.throttle = 1;
for (int i = 0; i < 50; i++)
	Application.Step ();
WriteLine ("Loaded " + Application.loadedLevelName + "; after a second of throttle the rear wheel spins at " + bike.rearWheel.angularVelocity.x);

Checkpoint checkpoint = Object.FindObjectsOfType<Checkpoint> ()[0];
WriteLine ("Passing the checkpoint at " + checkpoint.transform.position);
checkpoint.SendMessage ("OnTriggerEnter", bike.collider);
// As RidingTests expects, this counts one death and reloads the level two seconds later.
Object.FindObjectsOfType<Bone> ()[0].SendMessage ("OnCollisionEnter", new Collision { gameObject = Scene.ground });
WriteLine ("Crashed: deaths " + App.numberOfDeath + ", in this level " + App.numberOfDeathInLevel);
// This takes about 100 steps of 0.02 s, until the reload destroys the bike and it turns false.
while (bike)
	Application.Step ();
// The death count is now 1, so Controller.Start on the next step moves this bike to the saved
// checkpoint, (0, 2, 40).
bike = Scene.CreateLevel ();
Application.Step ();
WriteLine ("Reloaded " + Application.loadedLevelName + "; the bike restarts at " + bike.transform.position);

// AppTests reads the first argument back as the level's points, so Level1's best becomes 120.
app.FinishCurrentLevel (120, 83.9f, 4, 3);
WriteLine ("Finished: passed level " + App.CurrentPackage.PassedLevel + ", scores " + App.CalculateScores ());
App.LoadLevel (5);
WriteLine ("Level 6 unpaid: loaded " + Application.loadedLevelName + ", purchase screen " + App.showPurchase + ", purchased " + App.CurrentPackage.Purchased);
app.SendMessage ("OnApplicationQuit");
WriteLine ("Quit: preferences saved to " + PlayerPrefs.path);

/// <summary>
/// What a level's scene holds: the ground, the bike with its wheels, exhaust and rider, the level's
/// Controller and a checkpoint.
/// </summary>
public static class Scene
{
	public static GameObject ground;

	public static Bike CreateLevel ()
	{
		ground = new GameObject ("Ground") { layer = 10 };
		Bike bike = new GameObject ("Bike").AddComponent<Bike> ();
		bike.gameObject.AddComponent<Rigidbody> ();
		bike.gameObject.AddComponent<Collider> ();
		bike.gameObject.AddComponent<Hit> ();
		bike.exhaust = new GameObject ("Exhaust").AddComponent<ParticleEmitter> ();
		bike.frontWheel = AddWheel (bike, "FrontWheel");
		// The wheels are the bike's children, so the bike's GetComponentsInChildren reaches them.
		bike.rearWheel = AddWheel (bike, "RearWheel");
		bike.rider = new GameObject ("Rider").AddComponent<Rider> ();
		bike.rider.bike = bike;
		new GameObject ("Head").AddComponent<Bone> ().rider = bike.rider;
		new GameObject ("Controller").AddComponent<Controller> ().bike = bike;
		Checkpoint checkpoint = new GameObject ("Checkpoint").AddComponent<Checkpoint> ();
		checkpoint.transform.position = new Vector3 (0, 2, 40);
		checkpoint.emitter = new GameObject ("Burst").AddComponent<ParticleEmitter> ();
		checkpoint.emitter.transform.parent = checkpoint.transform;
		checkpoint.emitter.maxEmission = 20;
		checkpoint.clip = (AudioClip)Resources.Load ("Checkpoint", typeof(AudioClip));
		return bike;
	}

	private static Rigidbody AddWheel (Bike bike, string name)
	{
		Rigidbody wheel = new GameObject (name).AddComponent<Rigidbody> ();
		wheel.gameObject.AddComponent<Wheel> ();
		wheel.transform.parent = bike.transform;
		return wheel;
	}
}
