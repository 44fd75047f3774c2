using System.Collections.Generic;

/// <summary>
/// The game's texts by key.
/// </summary>
public static class Strings
{
	private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "GameName", "Bike Trial" },
		{ "GameName2", "Bike Trial Full" }
	};

	public static string Get (string key)
	{
		return texts[key];
	}
}
