using UnityEngine;

public class Rider : MonoBehaviour
{
	public Bike bike;

	/// <summary>
	/// Called by the rider's Bones when they touch the ground layer: the bike falls.
	/// </summary>
	public void OnBoneCollision (Collision coll)
	{
		bike.Fall ();
	}
}
