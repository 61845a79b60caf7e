using UnityEngine;

/// <summary>
/// A building's row on a screen.
/// </summary>
public class BuildingVisualItem : MonoBehaviour
{
}
