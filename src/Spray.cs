/*
 * Calls Treat on blind targets every physics step while overlapping them. On first contact with
 * one, it takes a "bubbles" object from PoolingSystem at that target's position.
 */
using UnityEngine;

public class Spray : MonoBehaviour {

    public DeseaseType targetType;

    // Use this for initialization
    void Start () {
    }

    void OnTriggerStay(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.blind) {
            targetType.Treat();
        }
    }

    void OnTriggerEnter(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.blind) {
            PoolingSystem.Instance.InstantiateAPS("bubbles",other.transform.position,Quaternion.identity);
        }
    }
}
