using UnityEngine;

/// <summary>
/// Holds the levels of the in-game scene and shows only the current one.
/// </summary>
public class LevelsManager : MonoBehaviour {

    [System.Serializable]
    public class LevelData {
        public bool isMicroLevel;
        /// <summary>
        /// Indexes into ToolsManager.allTools, in the order they are laid out.
        /// </summary>
        public int[] tools;
    }

    public static LevelsManager Instance;
    public static int currentLevel;
    public GameObject[] levels;
    public LevelData[] levelsDat;

    void Awake() {
        Instance = this;
        for (int i = 0; i < levels.Length; i++) {
            levels[i].SetActive(i == currentLevel);
        }
    }
}
