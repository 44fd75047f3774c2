/// <summary>
/// The game's data: one package of 13 playable levels, each named after its scene, and a teaser;
/// the trial plays the first three.
/// </summary>
public class ProductInfo
{
	public static ProductInfo Instance = new ProductInfo ();

	public string mainScene = "MainMenu";
	public PackageInfo[] packages = { new PackageInfo ("Package1", 13, 3) };
}
