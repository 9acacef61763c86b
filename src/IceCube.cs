/*
 * A draggable tool that treats sideInfection targets. Treatment only starts after the first mouse
 * release has set allowNow, and nothing in this class clears it again.
 */
using UnityEngine;

public class IceCube : DragObjectBase {

    public DeseaseType targetType;
    public GameObject anim;

    bool allowNow;

    // Use this for initialization
    void Start () {
    }

    void OnTriggerStay(Collider other) {
        if (allowNow == false)return;
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.sideInfection) {
            targetType.Treat();
            if (targetType.myStrength <= 0) {

            }
        }
    }

    void Update() {
        // This Update drives the base drag logic, which has no Update of its own.
        UpdateFun();

    }

    public override void UpdateFun()
    {
        base.UpdateFun();
        if (Input.GetMouseButtonUp(0)) {
            allowNow = true;
		}
    }
}
