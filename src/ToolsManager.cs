/*
 * Owns the tool set. It fills a static list that DragObjectBase uses for index lookups. It keeps a
 * lock flag per tool as an int array saved under "ToolsStatus" and copies each flag into that
 * tool's isLock. ShowTools hides every tool, then lays out only the current level's tools in a
 * row. Micro levels wait to show their tools until MicroTool calls ShowTools.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolsManager : MonoBehaviour {

    public GameObject[] allTools;
    /// <summary>
    /// The starting value is replaced by the level's list on each ShowTools call.
    /// </summary>
    public int[] itemsRequired=new int[]{0,1,2,3,4,5};
    public GameObject[] toShow;

    public static List<GameObject> toolsList = new List<GameObject>();
    public static ToolsManager instance;

    int[] unlockToolStatus;
    /// <summary>
    /// Default flags per tool index: 1 is unlocked and 0 is locked.
    /// </summary>
    int[] initialToolStatus = new int[] {1,0,1,1,0,0,1,0,1,1,0,1,1,0,0};

    void Awake() {
        instance = this;
        // The static list outlives scene reloads, so it is emptied before refilling to avoid
        // duplicate entries.
        toolsList.Clear();
        for (int i = 0; i < allTools.Length; i++) {
            toolsList.Add(allTools[i]);
        }
        SetToolsLockStatus();

    }

    void SetToolsLockStatus(){
        Debug.Log("SetToolsLockStatus " + PlayerPrefs.HasKey("ToolsStatus"));
        if (!PlayerPrefs.HasKey("ToolsStatus")){
            // On first run the defaults are copied for allTools.Length entries and saved. allTools
            // must not hold more than the 15 defaults.
            unlockToolStatus=new int[allTools.Length];
            for (int i = 0; i < allTools.Length; i++) {
                unlockToolStatus [i] = initialToolStatus [i];
            }
            PlayerPrefsX.SetIntArray ("ToolsStatus", unlockToolStatus);
        } else {
            unlockToolStatus=PlayerPrefsX.GetIntArray ("ToolsStatus");
        }
        for (int i = 0; i < allTools.Length; i++) {
            allTools [i].GetComponent<DragObjectBase> ().isLock = unlockToolStatus [i];
        }
    }

    /// <summary>
    /// Val is an index into allTools, the same index toolsList.IndexOf gives. The saved array is
    /// re-read, that entry set to 1, the array saved again and every tool's isLock refreshed.
    /// </summary>
    public void UnlockTool(int Val){
        unlockToolStatus=PlayerPrefsX.GetIntArray ("ToolsStatus");
        Debug.Log ("UnlockTool " + Val+ "--" + unlockToolStatus.Length);
        unlockToolStatus[Val]=1;
        PlayerPrefsX.SetIntArray ("ToolsStatus", unlockToolStatus);
        for (int i = 0; i < allTools.Length; i++) {
            allTools [i].GetComponent<DragObjectBase> ().isLock = unlockToolStatus [i];
        }
    }

    void Start() {
        // Micro levels skip this step; MicroTool shows their tools later.
        if (!LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].isMicroLevel)
            ShowTools();
    }

    public void ShowTools() {
        itemsRequired = LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].tools;
        toShow = new GameObject[itemsRequired.Length];
        // Each level entry is an index into allTools. Tools {2,5,7} at level 3 place allTools[2]
        // at x0, allTools[5] at x0+1.2 and allTools[7] at x0+2.4, where x0 is allTools[0]'s x.
        for (int i = 0; i < itemsRequired.Length; i++) {
            toShow[i] = allTools[itemsRequired[i]];
        }
        foreach (GameObject g in allTools) {
            g.SetActive(false);
        }
        for (int i = 0; i < toShow.Length; i++) {
            // Levels below index 5 space tools 1.2 apart; later levels space them 1.0 apart.
            if (LevelsManager.currentLevel < 5) {
                toShow[i].transform.localPosition = new Vector3(allTools[0].transform.localPosition.x + 1.2f*i,toShow[i].transform.localPosition.y,toShow[i].transform.localPosition.z);
            }
            else if (LevelsManager.currentLevel >= 5) {
                toShow[i].transform.localPosition = new Vector3(allTools[0].transform.localPosition.x + 1.0f*i,toShow[i].transform.localPosition.y,toShow[i].transform.localPosition.z);
            }
            toShow[i].SetActive(true);
        }
    }

    void Update() {
    }
}
