/*
 * Receiving OnCheat sets the current package's PassedLevel to its last level, then destroys the
 * object.
 */
using UnityEngine;

public class Unlocker : MonoBehaviour
{
    protected void OnCheat()
    {
        App.CurrentPackage.PassedLevel = App.CurrentPackage.levels.Length-1;
        Destroy(gameObject);
    }
}
