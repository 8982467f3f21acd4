using UnityEngine;

/// <summary>
/// Switched on and off with the truck's magnet.
/// </summary>
public class OffSetManager : MonoBehaviour
{
}
