using UnityEngine;

/// <summary>
/// The wheel script that Bike.Fall removes.
/// </summary>
public class Wheel : MonoBehaviour
{
}
