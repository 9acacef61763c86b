/*
 * Pliers that work on 2D colliders. On touching an object tagged "Teeth" while holding nothing,
 * they grip it under the parent position, close their hands, show the matching tooth and play a
 * sound. On mouse release, the held tooth gets a Rigidbody2D and DestroyMe(1), and the hands
 * reopen.
 */
using UnityEngine;

public class ToothRemover : MonoBehaviour {

    public DragObjectBase myBase;
    public GameObject parentTool;
    public DeseaseType targetType;
    public GameObject[] hands;
    public float[] objRotations = new float[2];


    // Use this for initialization
    void Start () {
        // Both hands' start angles are kept so FreeHands can return to them. Any non-empty array
        // needs two entries.
        if (hands.Length > 0) {
            objRotations[0] = hands[0].transform.eulerAngles.z;
            objRotations[1] = hands[1].transform.eulerAngles.z;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("--- spray hits.. " + other.name);
        // The null check on targetType limits the pliers to one tooth at a time.
        if (other.tag == "Teeth" && targetType == null) {
            targetType = other.GetComponent<DeseaseType>();
            other.transform.position = transform.parent.position;
            other.transform.parent = transform;
            JoinHands();
            // The number is parsed from everything after the first five characters of the name, so
            // "abcde12" gives 12. A non-numeric rest makes int.Parse throw.
            TeethController.instance.ShowTooth(int.Parse(other.name.Substring(5, other.name.Length - 5)));
			InGameSounds.instance.PlaySound(InGameSounds.toothRemove,0);
            Debug.Log("--***" + other.name.Substring(5, other.name.Length - 5));
        }
    }

    void OnTriggerExit() {
        targetType = null;
    }

    public void Update() {
        if (Input.GetMouseButtonDown(0)) {
		
        }
        // The Rigidbody2D check lets each release drop a tooth only once.
        if ((Input.GetMouseButtonUp(0) && targetType && targetType.gameObject.GetComponent<Rigidbody2D>() == null)) {
            targetType.gameObject.AddComponent<Rigidbody2D>();
            targetType.DestroyMe(1);
            FreeHands();
        }
    }

    void JoinHands() {
        // The hands rotate to -2 and +2 degrees on z to show a closed grip.
        iTween.RotateTo(hands[0],iTween.Hash("z",-2,"time",0.5f));
        iTween.RotateTo(hands[1],iTween.Hash("z",+2,"time",0.5f));
    }

    void FreeHands() {
        iTween.RotateTo(hands[0],iTween.Hash("z",objRotations[0],"time",1));
        iTween.RotateTo(hands[1],iTween.Hash("z",objRotations[1],"time",1));
    }
}
