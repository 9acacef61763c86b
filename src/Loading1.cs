using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes for the menu, the level selection and the level complete screen.
/// </summary>
public class Loading1 : MonoBehaviour {

    public static Loading1 Instance;

    void Awake() {
        Instance = this;
    }

    public void LoadLevel(string levelName, bool flag) {
        SceneManager.LoadScene(levelName);
    }
}
