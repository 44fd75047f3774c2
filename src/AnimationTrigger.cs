/*
 * Makes the girl wave on first trigger entry, then removes itself.
 */
using UnityEngine;

public class AnimationTrigger : MonoBehaviour
{
	public Girl girl;
	protected void OnTriggerEnter (Collider collider)
	{
		this.girl.Waved ();
		Destroy (this);
	}
}
