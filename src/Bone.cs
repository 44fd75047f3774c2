/*
 * Forwards a body part's collisions with layer 10 objects to its rider, if one is assigned.
 */
using UnityEngine;

public class Bone : MonoBehaviour
{
    public Rider rider;

    protected void Start()
    {
        useGUILayout = false;
    }

    protected void OnCollisionEnter(Collision coll)
    {
        if (rider && coll.gameObject.layer == 10)
        	rider.OnBoneCollision(coll);
    }
}
