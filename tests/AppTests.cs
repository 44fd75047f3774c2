/*
 * Tests App's start-up, level routing, scoring, purchase and saving. Each test sets the screen,
 * the billing client's answers and App's static fields, then reads back App's state and
 * PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AppTests : World
{
	[Fact]
	public void StartUpMakesOneAppThatInitialisesBillingAndSetsUpTheGame ()
	{
		Screen.width = 1280;
		Screen.dpi = 160;
		App app = App.SharedApp;
		Assert.Equal (Strings.Get ("GameName"), CmBillingAndroid.Instance.gameName);
		Assert.Equal (Strings.Get ("GameName2"), CmBillingAndroid.Instance.gameName2);
		new GameObject ("App").AddComponent<App> ();
		// Adding a second App still leaves a single one to be found.
		Assert.Same (app, Object.FindObjectsOfType<App> ().Single ());
		Application.Step ();
		// 1280 pixels at 160 dpi give LOD 200; at 320 dpi the next test expects 500.
		Assert.Equal (200, Shader.globalMaximumLOD);
		Assert.True (UserPrefs.Effects && UserPrefs.MusicEnabled);
		Assert.False (App.CurrentPackage.Purchased);
	}

	[Fact]
	public void StartFollowsTheScreenAndTheBillingFlags ()
	{
		Screen.width = 1280;
		Screen.dpi = 320;
		CmBillingAndroid.Instance.musicEnabled = false;
		CmBillingAndroid.Instance.activated = true;
		Assert.True (App.SharedApp);
		Application.Step ();
		Assert.Equal (500, Shader.globalMaximumLOD);
		Assert.False (UserPrefs.Effects || UserPrefs.MusicEnabled);
		// With effects off, no one-shot source appears, so the single source is the music, and it
		// is muted.
		Effects.PlayClipAtPoint (new AudioClip (), new Vector3 ());
		Assert.True (Object.FindObjectsOfType<AudioSource> ().Single ().mute);
		Assert.True (App.CurrentPackage.Purchased);
		// Activation marks every level passed: 12 is Level13's index.
		Assert.Equal (12, App.CurrentPackage.PassedLevel);
	}

	[Fact]
	public void LoadLevelStartsATrialLevelAfresh ()
	{
		App.numberOfDeathInLevel = 2;
		App.LoadLevel (0);
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal (0, App.numberOfDeathInLevel);
	}

	[Fact]
	public void LevelRoutingFollowsTheTrialTheTeaserAndTheRange ()
	{
		App.LoadLevel (1);
		App.numberOfDeathInLevel = 2;
		App.ReloadLevel ();
		Assert.Equal (2, App.numberOfDeathInLevel);
		App.LoadNextLevel ();
		Assert.Equal ("Level3", Application.loadedLevelName);
		App.CurrentPackageIndex = -1;
		// Package index -1 routes to the main menu, with neither screen shown.
		App.LoadLevel (0);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.False (App.showCallForAction || App.showPurchase);
		App.CurrentPackageIndex = 0;
		// Index 3 (Level4) is past the 3 trial levels, so the purchase screen shows; 13 is the
		// teaser and 14 is past the list.
		App.LoadLevel (3);
		Assert.True (App.showPurchase && !App.showCallForAction);
		App.LoadLevel (13);
		Assert.True (App.showCallForAction);
		App.showCallForAction = false;
		App.LoadLevel (14);
		Assert.True (App.showCallForAction);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FinishingALevelKeepsTheBestPointsAndNeverLowersProgress ()
	{
		App.LoadLevel (2);
		App.SharedApp.FinishCurrentLevel (100, 83.9f, 3, 2);
		Assert.Equal (2, App.CurrentPackage.PassedLevel);
		App.LoadLevel (0);
		App.SharedApp.FinishCurrentLevel (40, 20, 0, 0);
		App.SharedApp.FinishCurrentLevel (30, 20, 0, 0);
		Assert.Equal (2, App.CurrentPackage.PassedLevel);
		// Level3 keeps 100 and Level1 its best 40, not 30, so 100 + 40 = 140; PassedLevel stays at
		// Level3's index.
		Assert.Equal (140, App.CalculateScores ());
	}

	[Fact]
	public void OnlyABillingSuccessUnlocksThePackageWhenFocusReturns ()
	{
		App app = App.SharedApp;
		CmBillingAndroid.Instance.billingResult = 3;
		app.SendMessage ("OnApplicationFocus", true);
		App.LoadLevel (3);
		Assert.True (App.showPurchase);
		// Result 3 doesn't unlock; 1 does.
		CmBillingAndroid.Instance.billingResult = 1;
		app.SendMessage ("OnApplicationFocus", true);
		Assert.Equal (12, App.CurrentPackage.PassedLevel);
		App.LoadLevel (3);
		Assert.Equal ("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void QuittingSavesSettingsAndProgressForTheNextStart ()
	{
		App app = App.SharedApp;
		App.LoadLevel (0);
		app.FinishCurrentLevel (50, 10, 0, 0);
		UserPrefs.MusicEnabled = false;
		app.SendMessage ("OnApplicationQuit");
		// Reloads the file, so only what quitting saved survives.
		PlayerPrefs.Load ();
		Assert.False (UserPrefs.MusicEnabled);
		Assert.Equal (0, App.CurrentPackage.PassedLevel);
		Assert.Equal (50, App.CalculateScores ());
	}
}
