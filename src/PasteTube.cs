/*
 * On entering a mouthInjury target, calls Treat once and spawns a cloneRef copy on it. The copy is
 * rotated -41.5 degrees on z, scaled to 0.06, fades to alpha 0 over two seconds and is destroyed
 * at 2.5 seconds.
 */
using UnityEngine;

public class PasteTube : MonoBehaviour {

    public DeseaseType targetType;

    public GameObject cloneRef;

    GameObject cloneObject;

    void OnTriggerExit() {

    }

    void OnTriggerEnter(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        // A destroyed copy compares equal to null, so a new copy can only appear after the
        // previous one is gone.
        if (targetType && targetType.myType == DeseaseType.ThisType.mouthInjury && cloneObject == null) {
            targetType.Treat();
            cloneObject = Instantiate (cloneRef,targetType.transform.position,Quaternion.identity);
            cloneObject.transform.Rotate(0,0,-41.5f);
            cloneObject.transform.localScale = new Vector3 (0.06f,0.06f,0.06f);
            iTween.FadeTo(cloneObject,iTween.Hash("a",0,"time",2));
            Destroy(cloneObject,2.5f);
        }
    }
}
