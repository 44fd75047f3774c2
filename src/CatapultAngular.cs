/*
 * Stays asleep until its first collision, then waits timer seconds and applies moment as angular
 * acceleration on each physics step for about two seconds before sleeping again.
 */
using System.Collections;
using UnityEngine;

public class CatapultAngular : MonoBehaviour {
	
	public Vector3 moment;
	public float timer = 1f;
	
	private bool active;
	
	void Start (){
		rigidbody.Sleep();
	}

    protected IEnumerator OnCollisionEnter(Collision coll)
    {
        // The flag stays set, so later collisions, even during the delay, start nothing.
        if (!active)
        {
            active = true;
			yield return new WaitForSeconds(timer);
            StartCoroutine(applyMoment());
        }
    }

    private IEnumerator applyMoment ()
    {
        float time = 2f;
        Rigidbody body = rigidbody;
        body.WakeUp();
        while (time > 0)
        {
            body.AddTorque(moment, ForceMode.Acceleration);
            time -= Time.fixedDeltaTime;

            yield return new WaitForFixedUpdate();
        }
        body.Sleep();
    }
}
