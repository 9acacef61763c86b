using UnityEngine;

/// <summary>
/// Plain draggable tool; anim is the help animation DragObjectBase shows while it is held.
/// </summary>
public class ToolBase : DragObjectBase {

    public GameObject anim;

    // Use this for initialization
    void Start () {
    }

	// Update is called once per frame
    void Update() {
        UpdateFun();
    }

    public override void UpdateFun()
    {
        base.UpdateFun();
    }
}
