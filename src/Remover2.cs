/*
 * Calls Treat every physics step on any fungus3 target it overlaps.
 */
using UnityEngine;

public class Remover2 : MonoBehaviour {

    public DeseaseType targetType;

    // Use this for initialization
    void Start () {
    }

    void OnTriggerStay(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.fungus3) {
            targetType.Treat();
        }
    }
}
