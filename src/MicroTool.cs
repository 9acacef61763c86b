/*
 * When this tool touches the object named "InnerView", it opens the micro level. It activates the
 * microscope and win conditions, shows the level's tools, then destroys both objects.
 */
using UnityEngine;

public class MicroTool : MonoBehaviour {

    public DeseaseType targetType;

    // Use this for initialization
    void Start () {
    }

    void OnTriggerStay(Collider other) {
    }

    void OnTriggerExit() {
    }

    void OnTriggerEnter(Collider other) {
        // The match is by exact object name, not by component.
        if (other.name == "InnerView") {
            ShowMicroLevel();
            ToolsManager.instance.ShowTools();
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    void ShowMicroLevel() {
        MyLevel.instace.microScopeObj.SetActive(true);
        WinConditions.instance.gameObject.SetActive(true);
    }
}
