/*
 * While overlapping a waterInside target, calls WaterCollectFun on it, emits two particles per
 * physics step and drives the level's water shader from the target's strength. Leaving the target
 * stops the particles.
 */
using UnityEngine;

public class WaterCollector : MonoBehaviour {

    public DeseaseType targetType;

    public Renderer fillArea;
    public SpriteRenderer gasarea;
    public GameObject effect;
    ParticleSystem particleSys;

    // Use this for initialization
    void Start () {
        // The fill renderer comes from the current level's MyLevel.waterObj and replaces any value
        // set in the inspector.
        fillArea = LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponent<MyLevel>().waterObj.GetComponent<Renderer>();
        if (effect) {
            // The effect is optional. The particle system is only looked up, and later used, when
            // an effect is assigned.
            particleSys = effect.GetComponent<ParticleSystem>();
        }
        HideEffect();
    }

    void OnTriggerStay(Collider other) {

        if (other.GetComponent<DeseaseType>() && other.GetComponent<DeseaseType>().myType == DeseaseType.ThisType.waterInside) {
        } else return;

        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.waterInside) {
            targetType.WaterCollectFun();
        }
        ShowEffect();
        // Strength is scaled by 0.01, so a strength of 40 sets _Progress to 0.4.
        fillArea.material.SetFloat("_Progress",targetType.myStrength*0.01f);   

    }
    void OnTriggerExit() {
        HideEffect();
    }
    void ShowEffect() {
        if (effect) {
            particleSys.Emit(2);
        }
    }
    void HideEffect() {
        if (effect) {
            particleSys.Stop();
        }
    }
}
