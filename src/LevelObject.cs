using UnityEngine;

/// <summary>
/// Marks a slide of the level selection.
/// </summary>
public class LevelObject : MonoBehaviour {
}
