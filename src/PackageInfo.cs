using UnityEngine;

public class PackageInfo
{
	public LevelInfo[] levels;
	public int demoLevelCount;
	private string name;

	/// <summary>
	/// The playable levels "Level1" to "Level<levelCount>", then the teaser entry.
	/// </summary>
	public PackageInfo (string name, int levelCount, int demoLevelCount)
	{
		this.name = name;
		this.demoLevelCount = demoLevelCount;
		levels = new LevelInfo[levelCount + 1];
		for (int i = 0; i < levelCount; i++)
			levels[i] = new LevelInfo ("Level" + (i + 1), false);
		levels[levelCount] = new LevelInfo ("Teaser", true);
	}

	/// <summary>
	/// Held in memory only: App.Start asks billing for the activation at every launch.
	/// </summary>
	public bool Purchased { get; set; }

	/// <summary>
	/// The highest level passed, -1 for none.
	/// </summary>
	public int PassedLevel
	{
		get { return PlayerPrefs.GetInt (name + ".PassedLevel", -1); }
		set { PlayerPrefs.SetInt (name + ".PassedLevel", value); }
	}
}
