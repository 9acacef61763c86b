/*
 * Calls Treat on microObjects targets every physics step while overlapping them. On first contact
 * with one, it plays the "microObjBlast" effect at that target's position.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    public DeseaseType targetType;

    // Use this for initialization
    void Awake () {
    }

    void OnTriggerStay(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.microObjects) {
            targetType.Treat();
        }
    }

    void OnTriggerExit() {
    }

    void OnTriggerEnter(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.microObjects) {
            EffectsController.instance.ShowEffect("microObjBlast",other.transform.position);
        }
    }
}
