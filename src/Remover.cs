/*
 * A grabbing tool for removable targets. Once the target's strength reaches zero, the target is
 * moved to the parent's position and parented under this tool so it travels with it. Optional
 * hands close during this. On mouse release, the held target gets a Rigidbody and DestroyMe(0.2f),
 * and the hands return to their start angles.
 */
using UnityEngine;

public class Remover : MonoBehaviour {

    public DeseaseType targetType;

    public GameObject[] hands;
    public float[] objRotatins = new float[2];

    // Use this for initialization
    void Start () {
        // Only hands[0] and hands[1] are used, so any non-empty hands array needs at least two
        // entries.
        if (hands.Length > 0) {
            objRotatins[0] = hands[0].transform.eulerAngles.z;
            objRotatins[1] = hands[1].transform.eulerAngles.z;
        }
    }

    void OnTriggerStay(Collider other) {

        if (other.GetComponent<DeseaseType>() && other.GetComponent<DeseaseType>().myType == DeseaseType.ThisType.removable) {} else return;

        // Any DeseaseType on this object or its children means something is already held, so
        // nothing else is grabbed.
        if (GetComponentsInChildren<DeseaseType>().Length>0)return;
        targetType = other.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.removable) {
            targetType.Treat();   
            if (targetType.myStrength <= 0) {
                // The target is placed at the parent's position before re-parenting, so it sits in
                // the tool's grip point.
                other.transform.position = transform.parent.position;
                other.transform.parent = transform;
				print(other.transform.localPosition);
                if (hands.Length > 0)
                    JoinHands();
            }
            targetType = other.GetComponent<DeseaseType>();
        }
    }

    void Update() {
        UpdateFun();
    }

    public void UpdateFun() {
        if (Input.GetMouseButtonUp(0) && targetType && targetType.myType == DeseaseType.ThisType.removable && targetType.myStrength <= 0) {
            // The Rigidbody check makes the drop happen once per target, even if the release
            // repeats.
            if (targetType.gameObject.GetComponent<Rigidbody>() == null) {
                targetType.gameObject.AddComponent<Rigidbody>();
                targetType.DestroyMe(0.2f);
            }
            if (hands.Length > 0)
                FreeHands();
        }
    }

    void JoinHands() {
        // Both hands rotate to z 0 over half a second to show a closed grip.
        iTween.RotateTo(hands[0],iTween.Hash("z",0,"time",0.5f));
        iTween.RotateTo(hands[1],iTween.Hash("z",0,"time",0.5f));
    }

    void FreeHands() {
        iTween.RotateTo(hands[0],iTween.Hash("z",objRotatins[0],"time",1));
        iTween.RotateTo(hands[1],iTween.Hash("z",objRotatins[1],"time",1));
    }
}
