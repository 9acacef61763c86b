using UnityEngine;

/// <summary>
/// The settings page over the level selection: hidden at the start, and closing it brings the items
/// back.
/// </summary>
public class SettingsPage : MonoBehaviour {

    public static SettingsPage obj;

    void Awake() {
        obj = this;
        gameObject.SetActive(false);
    }

    public void Close() {
        gameObject.SetActive(false);
        LevelSelection.Instance.ShowLevel();
    }
}
