using UnityEngine;

/// <summary>
/// Level complete screen: showing it unlocks the next treatment, and its next button goes back to
/// level selection.
/// </summary>
public class LevelComplete : MonoBehaviour {

    public static LevelComplete instance;
    public bool goingtoNextLvl;

    void Awake() {
        instance = this;
        gameObject.SetActive(false);
    }

    void OnEnable() {
        LevelSelection.UnlockNextLevel();
    }

    public void NextLevel() {
        goingtoNextLvl = true;
        Loading1.Instance.LoadLevel("LevelSelection", false);
    }
}
