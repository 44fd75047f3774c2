/*
 * While the object is visible, checks touches every frame and counts those that end on its
 * collider; the fifth hit sends OnCheat to the GameObject and removes this component. Becoming
 * invisible stops the checking, but the count is kept.
 */
using System.Collections;
using UnityEngine;

public class Cheater : MonoBehaviour
{
    private int count;

    protected void OnBecameVisible()
    {
        StartCoroutine(check());
    }

    protected void OnBecameInvisible()
    {
        StopAllCoroutines();
    }

    private IEnumerator check()
    {
        print("start check");
        Collider coll = collider;
        Camera camera = Camera.main;
        while (camera && coll)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended)
                {
                    Ray ray = camera.ScreenPointToRay(touch.position);
                    // Backing the origin off 5 units still hits the collider when the camera sits
                    // close to it or inside it.
                    ray.origin -= ray.direction.normalized * 5;
                    RaycastHit hit;
                    if (coll.Raycast(ray, out hit, 200))
                    {
                        print("count++");
                        count++;
                        if (count == 5)
                        {
                            gameObject.SendMessage("OnCheat", SendMessageOptions.DontRequireReceiver);
                            Destroy(this);
                        }
                    }
                    // Pauses 0.2 s after each ended touch before going on to the rest of that
                    // frame's touches.
                    yield return new WaitForSeconds(0.2f);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        print("end check");
    }
}
