using UnityEngine;

/// <summary>
/// One level of the in-game scene: its microscope stage and its water.
/// </summary>
public class MyLevel : MonoBehaviour {

    public static MyLevel instace;
    public GameObject microScopeObj;
    public GameObject waterObj;

    void Awake() {
        instace = this;
    }
}
