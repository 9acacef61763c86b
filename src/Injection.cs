/*
 * Runs on a child of a draggable syringe. Over an infectionBubble it keeps the tool from sliding
 * home and shows helpAnim. A mouse press then starts the parent Animator and allows Treat on each
 * physics step. When strength reaches zero, the reset is re-enabled and the animator stopped.
 */
using UnityEngine;

public class Injection : MonoBehaviour {

    public DeseaseType targetType;

    public Animator myAnimator;
    public Sprite initFrame;
    bool canPull;

    public DragObjectBase myDragBase;
    public GameObject helpAnim;

    void Awake() {
        myAnimator = gameObject.GetComponentInParent<Animator>();
        // The animator stays off until a press, and the starting sprite is kept, so a clip stopped
        // midway can be set back to its first frame.
        myAnimator.enabled = false;
        initFrame = GetComponentInParent<SpriteRenderer>().sprite;
        helpAnim.SetActive(false);
    }

    void OnTriggerStay(Collider other) {
        if (other.GetComponent<DeseaseType>() && other.GetComponent<DeseaseType>().myType == DeseaseType.ThisType.infectionBubble) {
        } else return;
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.infectionBubble) {
            // ShouldReset is turned off so the syringe stays on the bubble while the drag is
            // released.
            myDragBase.ShouldReset = false;
            helpAnim.SetActive(true);
            if (canPull) {
                targetType.Treat();
                if (targetType.myStrength <= 0) {
                    myDragBase.ShouldReset = true;
                    myAnimator.enabled = false;
                    canPull = false;
                    GetComponentInParent<SpriteRenderer>().sprite = initFrame;
                }
            }
        }
    }

    void OnTriggerExit(Collider other) {
        if (targetType) {
            targetType = null;
            myDragBase.ShouldReset = true;
        }
        canPull = false;
        myAnimator.enabled = false;
        helpAnim.SetActive(false);
    }

    void Update() {
        // A press only arms pulling while a target is set, which happens inside a bubble.
        if (targetType && Input.GetMouseButtonDown(0)) {
            canPull = true;
            myAnimator.enabled = true;
        }
    }
}
