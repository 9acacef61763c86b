using UnityEngine;

/// <summary>
/// Shows the detail of the tool being held, one at a time.
/// </summary>
public class DetailBox : MonoBehaviour {

    public static DetailBox instace;
    public GameObject[] details;

    void Awake() {
        instace = this;
        HideAll();
    }

    public void ShowDetilOf(int i) {
        HideAll();
        details[i].SetActive(true);
    }

    public void HideAll() {
        foreach (GameObject g in details) {
            g.SetActive(false);
        }
    }
}
