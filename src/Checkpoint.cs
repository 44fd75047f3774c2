/*
 * On trigger entry while a controller exists, saves this checkpoint, bursts and detaches the
 * emitter, plays the clip, then removes itself so it fires only once.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public ParticleEmitter emitter;
    public AudioClip clip;

    protected void Start ()
    {
        emitter.emit = false;
        useGUILayout = false;
    }

    protected void OnTriggerEnter(Collider coll)
    {
        if (Controller.sharedController)
        {
            Controller.sharedController.CheckpointSave(this);
            emitter.Emit();
            emitter.transform.parent = null;
            Effects.PlayClipAtPoint (clip, transform.position);
            Destroy(this);
        }
    }
}
