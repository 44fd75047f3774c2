/*
 * Plays the "wave" clip on its object's Animation when Waved is called.
 */
using UnityEngine;

public class Girl : MonoBehaviour
{
	public void Waved ()
	{
		animation.Play ("wave");
	}
}
