using UnityEngine;

public class Hit : MonoBehaviour
{
	public AudioClip clip;

	protected void OnCollisionEnter (Collision coll)
	{
		// Collisions reach disabled scripts too; the bike enables this one once it has fallen.
		if (enabled)
			Effects.PlayClipAtPoint (clip, transform.position);
	}
}
