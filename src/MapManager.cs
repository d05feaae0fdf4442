using UnityEngine;

/// <summary>
/// A home map: the bounds its avatars walk within, along x.
/// </summary>
public class MapManager : MonoBehaviour
{
    public float minX = -5f;
    public float maxX = 5f;
}
