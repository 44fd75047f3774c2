using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: no objects, no saved prefs, the game's data and billing as new.
/// </summary>
public abstract class World
{
	protected World ()
	{
		foreach (Transform t in Object.FindObjectsOfType<Transform> ())
			Object.Destroy (t.gameObject);
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		PlayerPrefs.Load ();
		Effects.NeedUpdate ();
		ProductInfo.Instance = new ProductInfo ();
		CmBillingAndroid.Instance = new CmBillingAndroid ();
		App.CurrentPackageIndex = 0;
		App.numberOfDeath = App.numberOfDeathInLevel = 0;
		App.showPurchase = App.showCallForAction = false;
		Input.touches = new Touch[0];
	}

	protected static void Step (int frames)
	{
		for (int i = 0; i < frames; i++)
			Application.Step ();
	}
}
