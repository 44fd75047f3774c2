using UnityEngine;

public class LevelInfo
{
	public string name;
	private bool fake;

	public LevelInfo (string name, bool fake)
	{
		this.name = name;
		this.fake = fake;
	}

	/// <summary>
	/// A teaser entry with no scene of its own.
	/// </summary>
	public bool IsFake ()
	{
		return fake;
	}

	/// <summary>
	/// The level's best points.
	/// </summary>
	public int Points
	{
		get { return PlayerPrefs.GetInt (name + ".Points", 0); }
		private set { PlayerPrefs.SetInt (name + ".Points", value); }
	}

	public void Pass (float time, int points, int bonusCount, int takedBonusCount)
	{
		Points = Mathf.Max (Points, points);
	}
}
