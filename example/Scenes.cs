// The host's part of the game: builds each scene that the scripts load the way Unity loads a scene
// file: objects made inactive, their fields set, then activated. Blank sprites; no other art.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Kind = DeseaseType.ThisType;

public static class Scenes {

    /// <summary>
    /// Holds the roots that Make creates during the current Build. Build clears the list first and
    /// activates each root at its end. Objects created with new GameObject directly, such as
    /// Services and Prefabs, never enter it.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>Made once at the start and kept on every load, as a game's first scene would.</summary>
    public static void Boot() {
        // Engine.Load calls this after it removes the old scene's roots. Until it is set, a load
        // leaves the scene empty.
        Engine.buildScene = Build;
        GameObject services = new GameObject("Services");
        services.AddComponent<GirlGameConfigs>();
        services.AddComponent<Loading1>();
        // Engine.Load removes only root objects that are not kept, so Services outlives every
        // load.
        Object.DontDestroyOnLoad(services);
    }

    /// <summary>The scenes that hold none of the scripts ("Settings", "Store", the other treatments) hold only a camera.</summary>
    static void Build(string scene) {
        System.Console.WriteLine("[scene " + scene + "]");
        // The old roots are already gone by now, because Engine.Load removes them before it calls
        // Build.
        roots.Clear();
        // The camera sits at z -20 with orthographic size 5, so 60 pixels make one world unit. A
        // tap at world (0,0) becomes pixels (400,300,0) and maps back to (0,0,-20). Any box at z
        // -20 or more can lie under it, and the lowest z wins, so tools at -1 come ahead of
        // diseases at 0.
        Make("Main Camera", null, 0, 0, -20).AddComponent<Camera>();
        if (scene == "Splash") Make("Splash").AddComponent<TouchAnyWhere>();
        if (scene == "menu") BuildMenu();
        if (scene == "LevelSelection") BuildLevelSelection();
        if (scene == "InGame") BuildInGame();
        // Roots are activated only now, after every field is set, as Unity activates a loaded
        // scene.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    /// <summary>A root waits inactive until its scene is built; a child is made under its parent.</summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
        GameObject g = new GameObject(name);
        if (parent) g.transform.parent = parent;
        else {
            g.SetActive(false);
            roots.Add(g);
        }
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Clears the object's own flag, so the object stays hidden when its root is activated, until a
    /// script shows it.
    /// </summary>
    static GameObject Hidden(GameObject g) {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Collider boxes are found by the pointer and by Physics.Raycast. Collider2D boxes are found
    /// by the pointer too, but they trigger only with other Collider2D boxes.
    /// </summary>
    static GameObject Box<T>(GameObject g, float width = 1, float height = 1) where T : TriggerBox, new() {
        g.AddComponent<T>().size = new Vector2(width, height);
        return g;
    }

    static void BuildMenu() {
        Menu menu = Make("Menu").AddComponent<Menu>();
        Transform t = menu.transform;
        string[] items = { "Presents_text", "CarzyDentist_text", "Mania_text", "play", "settings", "store" };
        float[] x = { 0, 0, -12, -3, 0, 3 }, y = { 6, 10, 2, -2, -2, -2 };
        menu.menuobj = items.Select((name, i) => Hidden(Make(name, t, x[i], y[i]))).ToArray();
        // Only play, settings and store get 2 by 1 boxes, so taps reach them. Play sits at
        // (-3,-2), and that is where Program taps.
        foreach (GameObject button in menu.menuobj.Skip(3)) Box<Collider>(button, 2, 1);
        menu.moregames = Make("MoreGames", t, 0, -10);
        menu.shadow = Hidden(Make("Shadow", t));
        menu.sunLight = Hidden(Make("SunLight", t));
        Box<Collider>(Make("Pulse", t, 5, 1)).AddComponent<scaleloopmenu>();
        eyeanim eye = Make("Eye", t, -5, 1).AddComponent<eyeanim>();
        eye.gameObject.AddComponent<SpriteRenderer>();
        eye.frames = new[] { new Sprite(), new Sprite(), new Sprite() };
        eye._speed = 0.25f;
    }

    static void BuildLevelSelection() {
        LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
        Transform t = selection.transform;
        string[] items = { "previous", "next", "play", "settings", "store", "back" };
        // Six buttons sit at x -5, -3, -1, 1, 3 and 5 with no box, so only Play.Click, which finds
        // them by name, presses them.
        selection.levelsmain = items.Select((name, i) => Make(name, t, 2 * i - 5, -4)).ToArray();
        selection.slideContainer = Make("Slides", t);
        for (int i = 0; i < 5; i++) {
            // Slides sit 8 units apart, at x 0 to 32. levelNames must already hold at least five
            // entries.
            Make("Slide" + i, selection.slideContainer.transform, 8 * i).AddComponent<LevelObject>();
            selection.levelNames[i] = new Sprite();
        }
        selection.lockimg = Make("Lock", t).AddComponent<Image>();
        selection.desc = Make("Description", t, 0, 3).AddComponent<Text>();
        selection.LevelsCount = Make("Treatment", t, 0, 1).AddComponent<Image>();
        Make("SettingsPage", t).AddComponent<SettingsPage>();
        Make("StorePage", t).AddComponent<StorePage>();
    }

    /// <summary>
    /// Three levels: 0 the first treatment (drill and cleaner), 1 a micro level, 2 every other tool
    /// with its disease.
    /// </summary>
    static void BuildInGame() {
        // Prefabs is made without Make, so Build never activates it and the paste, effect and pool
        // templates under it stay hidden.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        LevelsManager levels = Make("LevelsManager").AddComponent<LevelsManager>();
        // Each level is a hidden child of LevelsManager. levels and levelsDat match by index, and
        // LevelsManager.Awake shows the one at currentLevel.
        levels.levels = new[] { Level(levels, 0), Level(levels, 1), Level(levels, 2) };
        // Tool indexes follow the order in which the Tool calls below add to all: 0 is Drill, 3 is
        // Cleaner and 5 is Laser. So level 0 gets the drill and cleaner, and the micro level gets
        // the laser.
        levels.levelsDat = new[] { Data(false, 0, 3), Data(true, 5), Data(false, 1, 2, 4, 6, 7, 8, 9, 10, 11, 12) };
        // An amount of 2 takes 2 from myStrength's 100 per treatment step, so 50 steps clear each
        // disease.
        Disease(levels.levels[0], Kind.toothHoles, -2, 2);
        Disease(levels.levels[0], Kind.fungus2, 2, 2);
        Kind[] kinds = { Kind.infectionBubble, Kind.mouthWater, Kind.sideInfection, Kind.mouthInjury, Kind.removable, Kind.fungus3, Kind.blind, Kind.waterInside };
        for (int k = 0; k < kinds.Length; k++)
            Disease(levels.levels[2], kinds[k], -5 + 2.5f * (k % 5), k < 5 ? 3 : 0.5f, kinds[k] == Kind.mouthInjury ? 50 : 2);
        // This is a Collider2D, so it triggers only with other 2D boxes such as the ToothRemover
        // tips. Its DeseaseType starts at strength 100, and WinConditions counts it like any other
        // disease.
        GameObject tooth = Box<Collider2D>(Make("Teeth1", levels.levels[2].transform, 5, 0.5f));
        tooth.tag = "Teeth";
        tooth.AddComponent<DeseaseType>();

        GameObject stage = Hidden(Make("MicroScope", levels.levels[1].transform));
        levels.levels[1].GetComponent<MyLevel>().microScopeObj = stage;
        // The lens box at z -2 lies in front of InnerView at 0, so while the stage shows, a press
        // there reaches the lens.
        MicroScope lens = Box<Collider>(Make("Lens", stage.transform, 0, 2, -2), 3, 3).AddComponent<MicroScope>();
        lens.mouth_white = Make("MouthWhite", lens.transform);
        lens.mouth_black = Make("MouthBlack", lens.transform);
        lens.minX = -4;
        lens.maxX = 4;
        lens.minY = -1;
        lens.maxY = 4;
        Disease(stage, Kind.microObjects, 2, 3);
        Box<Collider>(Make("InnerView", levels.levels[1].transform, 0, 2));
        ToolBase microTool = Box<Collider>(Make("MicroTool", levels.levels[1].transform, 4, -2, -1)).AddComponent<ToolBase>();
        microTool.gameObject.AddComponent<MicroTool>();
        // Index 13 follows the thirteen tools in all and matches MicroToolDetail, the last entry
        // of the details made below.
        microTool.detailIndex = 13;

        ToolsManager manager = Make("Tools").AddComponent<ToolsManager>();
        var all = new List<GameObject>();
        GameObject drill = Tool<ToolBase>(all, manager, "Drill").gameObject;
        Make("Head", drill.transform);
        drill.AddComponent<Drill>();
        ToolBase syringe = Tool<ToolBase>(all, manager, "Injection");
        syringe.gameObject.AddComponent<Animator>();
        syringe.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
        // At local z 0.1 the needle lies behind the syringe at -1, so presses reach the syringe
        // while the needle's box meets diseases. The tips of Remover and ToothRemover sit the same
        // way.
        Injection needle = Box<Collider>(Make("Needle", syringe.transform, 0, 0, 0.1f)).AddComponent<Injection>();
        needle.myDragBase = syringe;
        needle.helpAnim = Make("PullHelp", needle.transform);
        Tool<Tissues>(all, manager, "Tissues");
        Tool<ToolBase>(all, manager, "Cleaner").gameObject.AddComponent<Cleaner>();
        Tool<IceCube>(all, manager, "IceCube");
        Tool<ToolBase>(all, manager, "Laser").gameObject.AddComponent<Laser>();
        GameObject paste = Make("Paste", prefabs.transform);
        paste.AddComponent<SpriteRenderer>();
        Tool<ToolBase>(all, manager, "PasteTube").gameObject.AddComponent<PasteTube>().cloneRef = paste;
        Remover tips = Box<Collider>(Make("Tips", Tool<ToolBase>(all, manager, "Remover").transform, 0, 0, 0.1f)).AddComponent<Remover>();
        tips.hands = Hands(tips.transform);
        Tool<ToolBase>(all, manager, "Remover2").gameObject.AddComponent<Remover2>();
        ToolBase spray = Tool<ToolBase>(all, manager, "Spray");
        spray.gameObject.AddComponent<Spray>();
        spray.ShouldClone = spray.ImCloneMovable = true;
        spray.cloneObject = spray.gameObject;
        ToolBase pliers = Tool<ToolBase>(all, manager, "ToothRemover");
        ToothRemover jaws = Box<Collider2D>(Make("Tips", pliers.transform, 0, 0, 0.1f)).AddComponent<ToothRemover>();
        jaws.myBase = pliers;
        jaws.parentTool = pliers.gameObject;
        jaws.hands = Hands(jaws.transform);
        ToolBase collector = Tool<ToolBase>(all, manager, "WaterCollector");
        collector.gameObject.AddComponent<WaterCollector>().effect = Stream(collector);
        ToolBase filler = Tool<ToolBase>(all, manager, "WaterFiller");
        filler.gameObject.AddComponent<WaterFiller>().effect = Stream(filler);
        foreach (GameObject g in all) {
            DragObjectBase tool = g.GetComponent<DragObjectBase>();
            // Every tool gets a hidden Lock child, and only ToolBase tools also get a hidden Help
            // child.
            tool.LockObj = Hidden(Make("Lock", g.transform));
            if (tool is ToolBase b) b.anim = Hidden(Make("Help", g.transform));
        }
        manager.allTools = all.ToArray();

        // WinConditions is made after LevelsManager, so it comes later in roots. Its Awake reads
        // LevelsManager.Instance.
        Make("WinConditions").AddComponent<WinConditions>();
        // Next carries no box, so it is pressed by name through Play.Click.
        Make("Next", Make("LevelComplete").AddComponent<LevelComplete>().transform, 0, -2);
        DetailBox box = Make("DetailBox", null, 0, 4.5f).AddComponent<DetailBox>();
        // There is one detail per tool, in the order of all, plus one for the micro tool, so
        // detailIndex 0 to 13 picks each tool's own detail.
        box.details = all.Append(microTool.gameObject).Select(g => Make(g.name + "Detail", box.transform)).ToArray();
        // EffectsController and PoolingSystem find templates by name, so callers must pass
        // microObjBlast and bubbles exactly.
        Make("Effects").AddComponent<EffectsController>().effects = new[] { Make("microObjBlast", prefabs.transform) };
        Make("Pool").AddComponent<PoolingSystem>().prefabs = new[] { Make("bubbles", prefabs.transform) };
        TeethController teeth = Make("NewTeeth").AddComponent<TeethController>();
        teeth.newTeeth = new[] { Hidden(Make("NewTooth0", teeth.transform)), Hidden(Make("NewTooth1", teeth.transform)) };
        InGameSounds sounds = Make("Sounds").AddComponent<InGameSounds>();
        sounds.gameObject.AddComponent<AudioSource>();
        // There is a single clip, so only sound index 0, InGameSounds.toothRemove, has a clip.
        sounds.clips = new[] { new AudioClip() };
    }

    static GameObject Level(LevelsManager levels, int index) {
        // Levels are hidden so that LevelsManager.Awake alone decides which level shows.
        MyLevel level = Hidden(Make("Level" + index, levels.transform)).AddComponent<MyLevel>();
        level.waterObj = Make("Water", level.transform, 0, -1);
        level.waterObj.AddComponent<SpriteRenderer>();
        return level.gameObject;
    }

    static LevelsManager.LevelData Data(bool micro, params int[] tools) {
        return new LevelsManager.LevelData { isMicroLevel = micro, tools = tools };
    }

    static void Disease(GameObject level, Kind kind, float x, float y, float amount = 2) {
        // Each disease is named after its kind, so Program finds toothHoles and fungus2 by that
        // name.
        DeseaseType disease = Box<Collider>(Make(kind.ToString(), level.transform, x, y)).AddComponent<DeseaseType>();
        disease.myType = kind;
        disease.amount = amount;
    }

    /// <summary>Tools wait hidden in the row until ToolsManager shows the level's own.</summary>
    static T Tool<T>(List<GameObject> all, ToolsManager manager, string name) where T : DragObjectBase, new() {
        T tool = Box<Collider>(Hidden(Make(name, manager.transform, -6, -4, -1))).AddComponent<T>();
        // The index is taken before the add, so the first tool gets 0 and each next one the
        // following index.
        tool.detailIndex = all.Count;
        all.Add(tool.gameObject);
        return tool;
    }

    static GameObject[] Hands(Transform tips) {
        GameObject[] hands = { Make("HandLeft", tips), Make("HandRight", tips) };
        hands[0].transform.eulerAngles = new Vector3(0, 0, 20);
        hands[1].transform.eulerAngles = new Vector3(0, 0, -20);
        return hands;
    }

    static GameObject Stream(ToolBase tool) {
        GameObject stream = Make("Stream", tool.transform);
        stream.AddComponent<ParticleSystem>();
        return stream;
    }
}
