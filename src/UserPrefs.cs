using UnityEngine;

/// <summary>
/// Sound settings kept in PlayerPrefs, on until set off.
/// </summary>
public static class UserPrefs
{
	public static bool Effects
	{
		get { return PlayerPrefs.GetInt ("Effects", 1) == 1; }
		set { PlayerPrefs.SetInt ("Effects", value ? 1 : 0); }
	}

	public static bool MusicEnabled
	{
		get { return PlayerPrefs.GetInt ("MusicEnabled", 1) == 1; }
		set { PlayerPrefs.SetInt ("MusicEnabled", value ? 1 : 0); }
	}
}
