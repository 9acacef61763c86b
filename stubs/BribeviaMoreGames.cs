// Stand-in for the more-games service, not the service: it shows no exit dialog, and
// IsExitShowing stays false unless a test sets it.
using UnityEngine;

public class BribeviaMoreGames : MonoBehaviour {

    public static BribeviaMoreGames mee;
    public bool IsExitShowing;

    void Awake() {
        mee = this;
    }
}
