using UnityEngine;

public static class Music
{
	private static AudioSource source;

	/// <summary>
	/// Starts the looping background music on the first call, kept across scenes, and mutes it to
	/// follow UserPrefs.MusicEnabled.
	/// </summary>
	public static void NeedUpdate ()
	{
		if (!source)
		{
			GameObject music = new GameObject ("Music");
			Object.DontDestroyOnLoad (music);
			source = music.AddComponent<AudioSource> ();
			source.clip = (AudioClip)Resources.Load ("Music", typeof(AudioClip));
			source.loop = true;
			source.Play ();
		}
		source.mute = !UserPrefs.MusicEnabled;
	}
}
