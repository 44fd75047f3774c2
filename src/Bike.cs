/*
 * Drives a physics motorbike. While the brake flag is set, FixedUpdate gives the wheels very high
 * angular drag and freezes their rotation once they have nearly stopped; otherwise it applies
 * throttle torque to the rear wheel. Update keeps the exhaust emitter in step with the throttle.
 * Fall runs once: it frees every child rigidbody, removes their Wheel components, enables Hit and
 * notifies the controller.
 */
using UnityEngine;

public class Bike : MonoBehaviour
{
	private float throttleRandom = 1f; 
	
	public float tilt;
	public float throttle;
	public bool drag;
	public Rider rider;
	public ParticleEmitter exhaust;
	public Rigidbody frontWheel;
	public Rigidbody rearWheel;
	public Rigidbody rearFork;
	public AudioClip throttleClip;
	
	private AudioSource throttleSource;
    private bool falled;
    private float realThrottle;
    private float dragTime;

    private Rigidbody _rigidbody;

    protected void Start ()
    {
		useGUILayout = false;	
		print(gameObject.GetInstanceID());
        _rigidbody = rigidbody;
    	rearWheel.maxAngularVelocity = 100;
    	if (frontWheel)
    		frontWheel.maxAngularVelocity = 100;
    	
    	throttleSource = gameObject.AddComponent<AudioSource>();
    	throttleSource.clip = throttleClip;
    	throttleSource.pitch = 0.2f;
    	throttleSource.loop = true;
    	updateSoundEngine();
    	
    	// A low centre of mass and large inertia about X make the body resist pitching forward or
    	// back.
    	_rigidbody.centerOfMass = new Vector3(0, -0.6f, 0);
    	_rigidbody.inertiaTensor = new Vector3(6,1,1);
    	_rigidbody.drag = 0;
    	// Hit stays off while riding and is switched on only by Fall.
    	GetComponent<Hit>().enabled = false;
    }
    
    protected void OnDrawGizmos ()
    {
    	Gizmos.DrawSphere(transform.TransformPoint(rigidbody.centerOfMass), 0.05f);
    	Gizmos.DrawRay(transform.position, Vector3.forward*300);
    }
    
    protected void FixedUpdate ()
    {
        if (!falled)
        {
			if (drag)
			{
                dragTime += Time.deltaTime;
                // Wheels freeze only after 0.5 s of continuous braking, and only once squared
                // angular speed is under 0.3, about 0.55 rad/s.
                if (dragTime > 0.5f)
                {
                    if (rearWheel.angularVelocity.sqrMagnitude < 0.3f)
                    {
                      	rearWheel.freezeRotation = true;
                    }
                    if (frontWheel && frontWheel.angularVelocity.sqrMagnitude < 0.3f)
                    {
                        frontWheel.freezeRotation = true;
                    }
                }
				rearWheel.angularDrag = 10000;
                if (frontWheel)
                {
                	frontWheel.angularDrag = 10000;
                }
            }else
            {
                // Assigning constraints below replaces the whole flag set, which also clears any
                // freezeRotation left over from braking.
                dragTime = 0;
				rearWheel.angularDrag = 0.05f;
                if (frontWheel)
                {
                    frontWheel.angularDrag = 0.05f;
                    frontWheel.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX;
                }
				rearWheel.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX;
                // Moves a fixed fraction of the gap each step: with a 0.02 s step the factor is
                // 0.06.
                realThrottle = Mathf.Lerp(realThrottle, throttle, Time.fixedDeltaTime * 3);
                if (throttle > 0)
                {
					// Torque scales linearly, so full throttle 1 gives 200 about X; angular drag
					// is 15 while accelerating and 5 when coasting.
					rearWheel.AddTorque(new Vector3(throttle*200, 0, 0));
                    rearWheel.angularDrag = 15;
                }else
                {
                    rearWheel.angularDrag = 5;
                }
            }
		}
    }
        
    protected void OnDisable ()
    {
        throttle = 0;
    }
    
    protected void Update ()
    {
    	if (falled)
    		throttle = 0;

        updateExhaust();
        updateSoundEngine();
    }

    private void updateExhaust ()
    {
        // Emission never falls below 5 and exhaust speed never below 1.5; at throttle 0.5 the rate
        // is 15 and the speed stays 1.5.
        exhaust.minEmission = Mathf.Max(5, throttle * 30);
        exhaust.maxEmission = exhaust.minEmission;
        exhaust.localVelocity = new Vector3(0, 0, Mathf.Max(1.5f,throttle*3));
    }
    
    public void Fall()
    {
        if (!falled)
        {
            falled = true;
            GetComponent<Hit>().enabled = true;

            foreach (Rigidbody rb in GetComponentsInChildren<Rigidbody>())
            {
                // Clearing every constraint lets each part tumble freely on all axes.
                rb.constraints = 0;
                Destroy(rb.GetComponent<Wheel>());
            }
            throttle = 0;
            _rigidbody.centerOfMass = new Vector3(0, 0, 0);
            _rigidbody.inertiaTensor = new Vector3(1, 1, 1);
            Controller.sharedController.Fall();
        }
    }
    
    private void updateSoundEngine ()
    {
        throttleSource.volume = 0;//0 engine sound off
    }
}
