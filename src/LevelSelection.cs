/*
 * Drives a level picker: on load it reads the saved unlock flags, reveals the panel items one by
 * one, and shows the chosen level's sprite, text and lock icon. Previous and next buttons move a
 * static cursor over five entries, and play loads one of five scenes only when that entry's flag
 * is 1. The static SelectedLevel and level keep the choice across scene loads. Static helpers let
 * other code unlock the next level or all levels in the saved "LevelStats" int array.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelSelection : MonoBehaviour
{
    public static LevelSelection Instance;
    [HideInInspector]
    public Sprite[] levelimages;
    public Image lockimg;
    public GameObject[] levelsmain; //all levels images
    public GameObject allLevel;
    private int levelId;
    /// <summary>
    /// Saved unlock flags, one per level, where 1 means playable; static so the unlock helpers can
    /// update it without an instance.
    /// </summary>
    public static int[] unlockLvlStatus;
    public GameObject levelNo;
    private GameObject settingsBtn;
    private GameObject StoreBtn;
    /// <summary>
    /// Start overwrites this with the last slide index (child count minus one), not the count, so
    /// GotoLevel wraps only after passing it.
    /// </summary>
    public int totalSlides; // total slides present in level selection panel
    private bool onPress;
    public SpriteRenderer blackPatch;
    public GameObject slideContainer;
    public GameObject PlayBtn;
    public LevelObject[] levelSlides;
    public Text desc;
    private int _level;
    /// <summary>
    /// Index of the chosen entry; static so it survives scene loads, and ShowPlayBtn clamps it to
    /// 4.
    /// </summary>
    public static int SelectedLevel;
    private Vector3 distaceDragged = Vector3.zero;
    private Vector3 initPosition = Vector3.zero;
    private Vector3 initPlayScale = Vector3.zero;
    private Vector3 targetPos = Vector3.zero;
    /// <summary>
    /// Sized from the static totalLevels, which is set before any instance field, so it starts with
    /// 20 slots unless the Inspector supplies its own array.
    /// </summary>
    public Sprite[] levelNames = new Sprite[totalLevels];
    private string[] Names = { "Max", "Ed", "Molly", "Veronica", "Sadie" };
    /// <summary>
    /// Awake copies the five names into the first slots; slots 5 to 19 stay null.
    /// </summary>
    private string[] targTxtEnd = new string[totalLevels];
    public Sprite lockTexture;
    public Sprite unlockTexture;
    public Text levelName;
    public Image LevelsCount;
    /// <summary>
    /// Cursor moved by the previous and next buttons; SelectedLevel is copied from it on each step.
    /// </summary>
    public static int level;
    void Awake()
    {
        Instance = this;
        Names.CopyTo(targTxtEnd, 0);
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(1, AdsPageType.upgradeOrLevelSelection, false);
        }
        // Loaded here so unlockLvlStatus is filled before Start's ShowPlayBtn indexes it.
        GetUnlockStatus();

        // Hidden first so the coroutine can reveal them one at a time.
        for (int i = 0; i < levelsmain.Length; i++)
        {
            levelsmain[i].SetActive(false);
        }
        ShowLevel();
    }
    public void ShowLevel()
    {
        StartCoroutine("OpenLevelSelection");
    }
    IEnumerator OpenLevelSelection()
    {
        for (int i = 0; i < levelsmain.Length; i++)
        {
            // Waits before each item, so n items take n times 0.2 seconds, and each grows from
            // zero scale over 0.2 seconds.
            yield return new WaitForSeconds(0.2f);
            levelsmain[i].SetActive(true);
            iTween.ScaleFrom(levelsmain[i], iTween.Hash("scale", Vector3.zero, "time", 0.2f));
        }
    }
    IEnumerator HideLevelSelection()
    {
        // Hides in reverse order, 0.05 seconds apart; LevelActions opens its page 0.5 seconds
        // after starting this.
        for (int i = levelsmain.Length - 1; i>=0; i--)
        {
            yield return new WaitForSeconds(0.05f);
            levelsmain[i].SetActive(false);
        }
    }
    void GetUnlockStatus()
    {
        // Reads 20 ints with 0 as the default, then forces the first level open and writes the
        // array back, so a fresh save starts with only index 0 unlocked.
        unlockLvlStatus = PlayerPrefsX.GetIntArray("LevelStats", 0, totalLevels);
        unlockLvlStatus[0] = 1;
        PlayerPrefsX.SetIntArray("LevelStats", unlockLvlStatus);
    }
    private static int totalLevels=20;
    void Start()
    {
        Debug.Log(SelectedLevel + " :level");
        levelSlides = slideContainer.GetComponentsInChildren<LevelObject>();
        // With five slides this is 4.
        totalSlides = levelSlides.Length - 1;
        ShowPlayBtn();
        Invoke("turnOn",2f);
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(1,AdsPageType.BlankPage, false);
        }
        NamesandProblems();
        // After one second, clears the next-level flag on the level-complete screen, if that
        // screen exists.
        Invoke("OnPlaynextlevel", 1f);
    }
    void OnPlaynextlevel()
    {
        if (LevelComplete.instance&&LevelComplete.instance.goingtoNextLvl == true)
        {
            LevelComplete.instance.goingtoNextLvl = false;
        }
    }
    void turnOn()
    {
    }
    public static void UnlockAllLevels()
    {
        // Reloads the saved flags, sets all 20 to 1 and saves them, so the static copy is updated
        // as well.
        unlockLvlStatus = PlayerPrefsX.GetIntArray("LevelStats", 0, totalLevels);
        for (int i = 0; i < totalLevels; i++)
        {
            unlockLvlStatus[i] = 1;
        }
        PlayerPrefsX.SetIntArray("LevelStats", unlockLvlStatus);
    }
    public static void UnlockNextLevel()
    {
        unlockLvlStatus = PlayerPrefsX.GetIntArray("LevelStats", 0, totalLevels);
        // Only indices up to 4 get a flag, and the selection stops at 4 with them. The picker
        // position follows the selection.
        if (SelectedLevel < 4)
        {
            unlockLvlStatus[SelectedLevel + 1] = 1;
            SelectedLevel++;
        }
        // With SelectedLevel 2, flag 3 is set and the selection becomes 3; at 4 the array is saved
        // unchanged.
        PlayerPrefsX.SetIntArray("LevelStats", unlockLvlStatus);
        level = SelectedLevel;
    }
    public void GotoLevel(int lvlNumber)
    {
        // Steps the slide index lvlNumber times and wraps from totalSlides back to 0: with
        // totalSlides 4, _level 3 and lvlNumber 2 it goes 3, 4, 0.
        for (int i = 0; i < lvlNumber; i++)
        {
            if (_level >= totalSlides)
                _level = 0;
            else
                _level++;
        }
        // Each step shifts the target 8 units right; a negative lvlNumber skips the loop but still
        // shifts the target left.
        targetPos += Vector3.right * 8 * lvlNumber;
        ShowPlayBtn();
    }
    void ShowPlayBtn()
    {
        if (SelectedLevel >= 0)
        {
            // Runs before the clamp below, so the sprite is taken from the unclamped index.
            LevelsCount.sprite = levelNames[SelectedLevel];
        }
        // While the exit dialog is showing, the sprite still changes but the current level and the
        // lock icon are left as they were.
        if (BribeviaMoreGames.mee&&BribeviaMoreGames.mee.IsExitShowing) return;
        LevelsManager.currentLevel = SelectedLevel;
        // The clamp runs before unlockLvlStatus is indexed.
        if (SelectedLevel >= 4)
        {
            SelectedLevel = 4;
        }
        // The lock icon shows for any flag other than 1.
        if (unlockLvlStatus[SelectedLevel] == 1)
        {
            lockimg.gameObject.SetActive(false);
        }
        else
        {
            lockimg.gameObject.SetActive(true);
        }
    }
    public void ShowSettings()
    {
        if (BribeviaMoreGames.mee&&BribeviaMoreGames.mee.IsExitShowing) return;
        SettingsPage.obj.gameObject.SetActive(true);
    }
    public void ShowStore()
    {
        if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) return;
        StorePage.obj.gameObject.SetActive(true);
    }
    public void sample()
    {
    }
    public void LevelActions(string name1)
    {
        // Animates whichever UI object the EventSystem reports as selected, growing it back from
        // 1/1.1 of its current scale with a spring ease.
        GameObject gameobj = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        Vector3 curValue = gameobj.transform.localScale;
        iTween.ScaleFrom(gameobj,
           iTween.Hash("x", curValue.x / 1.1f, "y", curValue.y / 1.1f, "time", 0.5f, "easeType", iTween.EaseType.spring));
        if (name1 == "previous")
        {
            PreviousLevel1();
        }
        if (name1 == "next")
        {
            NextLevel1();
        }
        if (name1 == "play")
        {
            print("pne" + SelectedLevel);
            // The 0.5 second delay lets the press animation play before NextPage checks the lock
            // and loads.
            Invoke("NextPage", 0.5f);
        }
        if (name1=="store")
        {
            // The page opens after 0.5 seconds, by which time up to ten items have been hidden at
            // 0.05 seconds each.
            StartCoroutine("HideLevelSelection");
            Invoke("ShowStore",0.5f);
        }
        if (name1 == "settings")
        {
            StartCoroutine("HideLevelSelection");
            Invoke("ShowSettings", 0.5f);
        }
    }
    public void NextPage()
    {
        Debug.Log("legspa: " + SelectedLevel+":"+ unlockLvlStatus[SelectedLevel]);
        // Locked entries do nothing; unlocked indices 0 to 4 each load their own scene through
        // Loading1, and any other index loads nothing.
        if (unlockLvlStatus[SelectedLevel] == 1)
        {
            print("SelectedLevel " + SelectedLevel);
            print("_levels " + _level);
            if (SelectedLevel == 0)
            {
              Loading1.Instance.LoadLevel("InGame", false);
            }
            if (SelectedLevel == 1)
            {
                Loading1.Instance.LoadLevel("Bodyspa", false);
            }
            if (SelectedLevel == 2)
            {
                Loading1.Instance.LoadLevel("Legspa", false);
            }
            if (SelectedLevel == 3)
            {
                Loading1.Instance.LoadLevel("Handspa", false);
            }
            if (SelectedLevel == 4)
            {
                Loading1.Instance.LoadLevel("Footspa", false);
            }

        }
    }
    void NamesandProblems()
    {
        // Looks up the copied names by SelectedLevel; from index 5 on it reads slots that were
        // never filled.
        desc.text = targTxtEnd[SelectedLevel];
    }
    public void changemenu()
    {
        Application.LoadLevel("menu");
    }
    public void gotosettings()
    {
        Application.LoadLevel("Settings");
    }
    public void gotostore()
    {
        Application.LoadLevel("Store");
    }
    public void NextLevel1()
    {
        // Cycles from 0 to 4, so next from 4 wraps to 0.
        if (level < 4)
        { level++; }
        else
        { level = 0; }
        SelectedLevel = level;
        print(SelectedLevel);
       LevelsManager.currentLevel = SelectedLevel;
        LevelsCount.sprite = levelNames[level];
        NamesandProblems();
        // ShowPlayBtn then refreshes the lock icon for the new index.
        ShowPlayBtn();
    }
    public void PreviousLevel1()
    {
        // Stops at 0 instead of wrapping, unlike NextLevel1.
        if (level > 0)
        { level--; }
        else
        { level = 0; }
        SelectedLevel = level;
        print(SelectedLevel);
        LevelsManager.currentLevel = SelectedLevel;
        LevelsCount.sprite = levelNames[level];
        NamesandProblems();
        ShowPlayBtn();
    }
}
