using UnityEngine;

/// <summary>
/// Shows the new tooth that grows where one was pulled.
/// </summary>
public class TeethController : MonoBehaviour {

    public static TeethController instance;
    public GameObject[] newTeeth;

    void Awake() {
        instance = this;
    }

    public void ShowTooth(int n) {
        newTeeth[n].SetActive(true);
    }
}
