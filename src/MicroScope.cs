/*
 * A simpler drag handler with no locking, easing or return home. Each frame the object snaps to
 * the pointer plus the grab offset, at z -10.2, and is clamped to the minX to maxY box. Start
 * hides both mouth objects.
 */
using UnityEngine;

public class MicroScope : MonoBehaviour {
    private Vector3 orgPos;

    public GameObject mouth_white;
    public GameObject mouth_black;

    public bool ShouldReset = true;

    private bool hits;

    private bool ImClone;

    private bool once;
    private Vector2 initDef;

    public bool ShouldClone;

    public GameObject cloneObject;

    // Use this for initialization
    void Awake()
    {
        orgPos = transform.position;
    }

    void Start() {
        mouth_white.SetActive(false);
        mouth_black.SetActive(false);
    }

    void OnMouseDown() {
        hits = true;
    }

    void OnMouseUp() {
        hits = false;
    }

    public void UpdateFun()
    {
        if (hits)
        {
            if (!once)
            {
                // The offset is captured once per press; once is cleared as soon as the hold ends.
                initDef = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                once = true;
            }
            // With ShouldClone set, the object is never moved, and no clone is made in this class.
            if (ShouldClone)
                return;

            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(pos.x + initDef.x, pos.y + initDef.y, -10);
            // Vector3.back is (0,0,-1), so z ends at -10.2.
            transform.position += Vector3.back*0.2f;
            SetToBounds();
        }
        else {
            once = false;
        }

        if (Input.GetMouseButtonUp(0))
        {

            hits = false;

            if (ImClone)
            {
                // Destroying an ImClone copy on release mirrors DragObjectBase.
                Destroy(gameObject, 0.1f);
            }
        }
    }

    void SetToBounds() {
        float ClampX;
        float ClampY;
        // Each axis is clamped separately. With minX -2 and maxX 2, an x of 3 becomes 2, while y
        // is kept or clamped on its own.
        ClampX = Mathf.Clamp (transform.position.x, minX, maxX);
        ClampY = Mathf.Clamp (transform.position.y, minY, maxY);
        transform.position = new Vector3 (ClampX, ClampY, transform.position.z);
    }

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    void Update() {
        UpdateFun();
    }

}
