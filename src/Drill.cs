/*
 * Shakes the tool's first child while the tool overlaps a toothHoles target that still has
 * strength, and calls Treat on that target every physics step. Leaving the target or releasing the
 * mouse stops the shake.
 */
using UnityEngine;

public class Drill : MonoBehaviour {

    private Vector3 orgPos;
    public DeseaseType targetType;

    float val;

    bool vibOn;
    public GameObject objToVibrate;

    // Use this for initialization
    void Awake () {
        // The first child is the part that shakes. Its local position is kept so OnTriggerExit can
        // restore it.
        objToVibrate = transform.GetChild(0).gameObject;
        orgPos = objToVibrate.transform.localPosition;
    }

    void OnTriggerStay(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.toothHoles) {
            targetType.Treat();
            // Shaking continues only while strength stays above zero, so a spent hole stops the
            // tool at once.
            if (targetType.myStrength > 0)
                VibrateTool();
            else StopVibrating();
        }
    }

    void OnTriggerExit() {
        transform.GetChild(0).localPosition = orgPos;
        StopVibrating();
    }

    void OnTriggerEnter(Collider other) {
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.toothHoles) {
        }
        
    }

    void VibrateTool() {
        iTween.ShakeScale(objToVibrate,iTween.Hash("x",.1f,"time", 0.2f, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear, "islocal", true));
    }
    void StopVibrating() {
        iTween.Stop(objToVibrate);
        // iTween.Stop leaves the scale wherever the shake left it, so the scale is reset to one
        // here.
        objToVibrate.transform.localScale = Vector3.one;
    }

    void Update() {
        if (Input.GetMouseButtonUp(0)) {
            StopVibrating();
        }
    }
}
