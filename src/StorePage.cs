using UnityEngine;

/// <summary>
/// The store page over the level selection: hidden at the start, and closing it brings the items
/// back.
/// </summary>
public class StorePage : MonoBehaviour {

    public static StorePage obj;

    void Awake() {
        obj = this;
        gameObject.SetActive(false);
    }

    public void Close() {
        gameObject.SetActive(false);
        LevelSelection.Instance.ShowLevel();
    }
}
