/*
 * A draggable wiping tool that calls Treat on mouthWater targets every physics step while
 * overlapping them and allowNow is set. Its Update drives the base drag and return behaviour.
 */
using UnityEngine;

public class Tissues : DragObjectBase {

	public DeseaseType targetType;
    /// <summary>
    /// allowNow starts true, and OnMouseDrag sets it true again on each drag frame.
    /// </summary>
    private bool allowNow = true;

    Vector3 lastPos = Vector3.zero;

    // Use this for initialization
    void Start () {
    }

    void OnTriggerStay(Collider other) {
        if (allowNow == false)
            return;
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.mouthWater) {
            targetType.Treat();
            if (targetType.myStrength <= 0) {

            }
        }
    }

    void OnMouseDrag() {
        Debug.Log("--- drags");
        allowNow = true;
    }

    void Update() {
        // This Update drives the base drag logic, which has no Update of its own.
        UpdateFun();
    }

    public override void UpdateFun()
    {
        base.UpdateFun();
        if (Input.GetMouseButtonUp(0)) {
        }
    }
}
