using UnityEngine;

/// <summary>
/// Plays a named effect at a position and removes it after a while.
/// </summary>
public class EffectsController : MonoBehaviour {

    public static EffectsController instance;
    public GameObject[] effects;

    void Awake() {
        instance = this;
    }

    public void ShowEffect(string effectName, Vector3 position) {
        foreach (GameObject g in effects) {
            if (g.name == effectName)
                Destroy(Instantiate(g, position, Quaternion.identity), 2);
        }
    }
}
