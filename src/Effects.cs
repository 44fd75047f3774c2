using UnityEngine;

public static class Effects
{
	private static bool enabled = UserPrefs.Effects;

	/// <summary>
	/// Re-reads the setting after UserPrefs.Effects changes.
	/// </summary>
	public static void NeedUpdate ()
	{
		enabled = UserPrefs.Effects;
	}

	public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
	{
		if (enabled)
			AudioSource.PlayClipAtPoint (clip, position);
	}
}
