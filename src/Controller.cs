using System.Collections;
using UnityEngine;

public class Controller : MonoBehaviour
{
	public static Controller sharedController;

	// Where the last saved checkpoint stands; kept across the restarts of one level.
	private static Vector3? checkpoint;

	public Bike bike;

	protected void Awake ()
	{
		sharedController = this;
	}

	protected void Start ()
	{
		useGUILayout = false;
		// App.LoadLevel resets the level's death count on a fresh start, which begins at the start;
		// a restart after a crash begins at the last saved checkpoint.
		if (App.numberOfDeathInLevel == 0)
			checkpoint = null;
		else if (checkpoint.HasValue)
			bike.transform.position = checkpoint.Value;
	}

	public void CheckpointSave (Checkpoint checkpoint)
	{
		Controller.checkpoint = checkpoint.transform.position;
	}

	public void Fall ()
	{
		App.numberOfDeath++;
		App.numberOfDeathInLevel++;
		StartCoroutine (restart ());
	}

	private IEnumerator restart ()
	{
		// Lets the crash play out before the level starts again.
		yield return new WaitForSeconds (2);
		App.ReloadLevel ();
	}
}
