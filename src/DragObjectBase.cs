/*
 * Makes a tool draggable by mouse or touch. OnMouseDown starts a hold unless the tool is locked. A
 * subclass's Update calls UpdateFun every frame, because the base class has none. While held,
 * UpdateFun eases the object toward the pointer plus a grab offset. After release it eases the
 * object back to the position recorded in Awake. With ShouldClone set, the held object stays put
 * and a copy of cloneObject is dragged instead, then destroyed on release. Press and release also
 * show or hide the detail box and raise the static hold and release events.
 */
using UnityEngine;

public class DragObjectBase : MonoBehaviour {

    /// <summary>
    /// Raised by ShowDetail on pick-up and by HideDetails on release. Both events are static, so a
    /// listener hears every tool.
    /// </summary>
    public delegate void ToolHolded();
    public static event ToolHolded toolHoldEvent;
    public delegate void ToolRelease();
    public static event ToolRelease toolReleaseEvent;

    private Vector3 orgPos;
    public GameObject LockObj;

    /// <summary>
    /// Read by OnMouseDown and SetLockUnlockTexture. 0 means locked and shows LockObj; any other
    /// value means unlocked. ToolsManager overwrites this value from saved data.
    /// </summary>
    public int isLock=1;

    private bool hits;

    private bool ImClone;

    private bool once;
    private Vector2 initDef;

    public bool ShouldClone;
    public bool ShouldReset = true;

    public bool ImCloneMovable;

    public GameObject cloneObject;
    public bool needObjUp = true;

    float upVal;

    public int detailIndex;

    void Awake() {
        orgPos = transform.position;
        // The lock icon update is delayed by one second, so it reflects isLock as it was set after
        // this Awake, for example by ToolsManager.
        Invoke("SetLockUnlockTexture", 1);
    }

    // Use this for initialization
    void Start() {

    }

    void OnMouseDown() {

        // A locked tool pressed at normal time scale stores its index and object in
        // CallBAcksVideoInapps, calls ShowAd and returns without starting a drag. If
        // GirlGameConfigs.mee is absent, the tool is unlocked and the drag starts.
        if (isLock == 0 && Time.timeScale == 1) {
            print("hitting");
            if (GirlGameConfigs.mee) {
            CallBAcksVideoInapps.toolNo = ToolsManager.toolsList.IndexOf(gameObject);
            CallBAcksVideoInapps.gob = gameObject;
                GirlGameConfigs.mee.ShowAd(string.Empty);
                print(gameObject);
                print("hitting");
                SetLockUnlockTexture();
                return;
            }
            else isLock = 1;
        }
        hits = true;

        ShowDetail();
    }

    void OnMouseUp() {
        hits = false;
        HideDetails();
    }

    // Update is called once per frame
    public virtual void UpdateFun() {
        if (hits)
        {
            if (!once)
            {
                // The grab offset from pointer to object is taken once per press, so the object
                // keeps its place relative to the finger. An object at (2,1) with the pointer at
                // (1.5,0.8) gives an offset of (0.5,0.2).
                initDef = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                once = true;
                // The clone starts already held and with its once flag cleared. It therefore
                // captures its own offset on its first frame and is dragged in place of this
                // object.
                if (ShouldClone) {
                    GameObject TempObj = Instantiate(cloneObject);
                    TempObj.GetComponent<DragObjectBase>().ShouldClone=false;
                    TempObj.GetComponent<DragObjectBase>().once=false;
                    TempObj.GetComponent<DragObjectBase>().hits=true;
                    TempObj.GetComponent<DragObjectBase>().ImClone=true;
                    TempObj.GetComponent<DragObjectBase>().ImCloneMovable=ImCloneMovable;
                    Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    TempObj.transform.position = new Vector3 (temp.x+initDef.x,temp.y+initDef.y,-9f);
                }
            }
            // While held, a cloning source never moves itself.
            if (ShouldClone)return;

            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (needObjUp) {
                upVal = .5f;
            }
            else {
                upVal = 0;
            }
            // The lerp factor deltaTime*15 covers about a quarter of the remaining gap per frame
            // at 60 fps. With the pointer at (3,0) and the offset above, the target is (3.5,0.7).
            transform.position = Vector3.Lerp(transform.position,new Vector3 (pos.x+initDef.x,pos.y+initDef.y+upVal,-9.2f),Time.deltaTime*15); //--- .5 to be able ot see the tool above finger

        }
        else {
                once = false;
                // With ShouldReset off, the object stays where it was dropped. Otherwise it eases
                // back to orgPos at a third of the drag speed.
                if (!ShouldReset) return;
            transform.position = Vector3.Lerp(transform.position,orgPos,Time.deltaTime*5);
        }

        // Any left-button release ends the hold, not only one over this object. Clones are then
        // destroyed; movable clones first slide 5 units along x.
        if ( Input.GetMouseButtonUp(0) )
        {
			hits = false;
			if (ImClone) {
				float destroyDelay = 0.1f;
				if (ImCloneMovable) {
					destroyDelay = 1;
					iTween.MoveBy (gameObject, iTween.Hash ("x", 5, "time", 0.5f,"delay",0.2f));
				} else {
					destroyDelay = 0.1f;
				}
				Destroy (gameObject, destroyDelay);
			}
        }
    }

    void ShowDetail() {
        // Only at normal time scale is the detail box shown, the hold event raised and any anim
        // object activated.
        if (Time.timeScale == 1) {
        DetailBox.instace.ShowDetilOf(detailIndex);
        if (toolHoldEvent != null)
            toolHoldEvent();
        if (GetComponent<ToolBase>() && GetComponent<ToolBase>().anim != null)
            GetComponent<ToolBase>().anim.SetActive(true);
        if (GetComponent<IceCube>() && GetComponent<IceCube>().anim != null)
            GetComponent<IceCube>().anim.SetActive(true);
    }
        print("reached");
    }

    void HideDetails() {
        DetailBox.instace.HideAll();
        if (toolReleaseEvent != null)
            toolReleaseEvent();
        if (GetComponent<ToolBase>() && GetComponent<ToolBase>().anim != null)
            Destroy(GetComponent<ToolBase>().anim);
        if (GetComponent<IceCube>() && GetComponent<IceCube>().anim != null)
            Destroy(GetComponent<IceCube>().anim);
    }

    void SetLockUnlockTexture() {
        Debug.Log("--isLock " + isLock);
        Debug.Log("---" + name + ToolsManager.toolsList.IndexOf(gameObject));

        if (LockObj == null) return;
        if (isLock == 0) {
			LockObj.SetActive(true);
		} else {
			LockObj.SetActive(false);
        }
    }

}
