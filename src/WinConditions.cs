using UnityEngine;

/// <summary>
/// Shows LevelComplete once every disease of the current level is treated or gone.
/// </summary>
public class WinConditions : MonoBehaviour {

    public static WinConditions instance;

    void Awake() {
        instance = this;
        // A micro level checks nothing until MicroTool opens the microscope.
        if (LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].isMicroLevel)
            gameObject.SetActive(false);
    }

    void Update() {
        foreach (DeseaseType d in LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponentsInChildren<DeseaseType>()) {
            if (d.myStrength > 0) return;
        }
        LevelComplete.instance.gameObject.SetActive(true);
        enabled = false;
    }
}
