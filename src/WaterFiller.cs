/*
 * Drives the current level's water shader from a waterInside target's strength while this object
 * overlaps it, and emits particles meanwhile. Leaving the target stops the particles.
 */
using UnityEngine;

/// <summary>
/// Fills water: same as WaterCollector but the target is handled with Treat.
/// </summary>
public class WaterFiller : MonoBehaviour {

    public DeseaseType targetType;

    public Renderer fillArea;
    public GameObject effect;
    ParticleSystem particleSys;

    // Use this for initialization
    void Start () {
        // The fill renderer is taken from the current level's MyLevel.waterObj at Start and
        // replaces any value set in the inspector.
        fillArea = LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponent<MyLevel>().waterObj.GetComponent<Renderer>();
        if (effect) {
            particleSys = effect.GetComponent<ParticleSystem>();
        }
        HideEffect();
    }

    void OnTriggerStay(Collider other) {
        // Colliders without a waterInside DeseaseType are ignored completely, so no particles or
        // shader updates happen for them.
        if (other.GetComponent<DeseaseType>() && other.GetComponent<DeseaseType>().myType == DeseaseType.ThisType.waterInside) {
        } else return;

        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.waterInside) {
            targetType.Treat();
        }
        ShowEffect();
        // Strength is scaled by 0.01, so a strength of 75 sets _Progress to 0.75.
        fillArea.material.SetFloat("_Progress",targetType.myStrength*0.01f);
    }

    void OnTriggerExit() {
        HideEffect();
    }
    void ShowEffect() {
        if (effect) {
            // Two particles are emitted on each physics step of overlap, and only when an effect
            // is assigned.
            particleSys.Emit(2);
        }
    }
    void HideEffect() {
        if (effect) {
            particleSys.Stop();
        }
    }
}
