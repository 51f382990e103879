/*
 * The example's scenes and assets, built in code where Unity loads scene and prefab files. Art is a
 * blank placeholder: objects with no look and materials with only a name. The player stands at
 * the origin, looking along +z.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Setup has to run before the first LoadScene. Scenes are built only by Build, which runs on
/// SceneManager.sceneLoaded, so a scene loaded earlier gets none of the objects made here.
/// </summary>
public static class Scenes
{
    /// <summary>The distractors' materials, at Materials/CuoWu/ and in each level's CreatePinTu.</summary>
    static readonly Material[] CuoWu = { new Material("CuoWu1"), new Material("CuoWu2") };

    /// <summary>Puts the assets at their Resources paths and builds each scene as it loads.</summary>
    public static void Setup()
    {
        // Each i makes one piece and one distractor, 24 of each. Piece builds both the same way,
        // so they differ only in their Resources path and name.
        for (int i = 1; i <= 24; i++)
        {
            Piece("Prefabs/PinTu24/" + i);
            Piece("Prefabs/GanRao/GanRao" + i);
        }
        for (int i = 1; i <= 16; i++)
        {
            // Sixteen materials, Scene1 to Scene16. Each material's name equals the last part of
            // its path.
            Resources.Put("Materials/ZhengQue/Scene" + i, new Material("Scene" + i));
        }
        foreach (Material material in CuoWu)
        {
            Resources.Put("Materials/CuoWu/" + material.name, material);
        }
        // The field is set on the stored object itself. Engine.Copy clones components with their
        // fields, so every instance made from this path starts with deadTime 1.
        Asset("Prefabs/TeXiao/TeXiao1").AddComponent<DeadTime>().deadTime = 1;
        Asset("Prefabs/TeXiao/ParticleSystem");
        Asset("Prefabs/JiangBei");

        GameObject puzzle = Asset("Prefabs/JigsawPuzzle/1");
        Box(puzzle, "CompletedJigsawPuzzle", 0.1f);
        puzzle.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Make("Picture", puzzle).AddComponent<Renderer>();
        Make("Frame", puzzle);
        GameObject loading = Make("Loading", Make("Canvas", puzzle));
        // Loading is switched off here, and Copy keeps activeSelf, so in every copy of this puzzle
        // Loading starts inactive, with its image empty and LoadCompletedJigsawPuzzle disabled.
        loading.SetActive(false);
        loading.AddComponent<Image>().fillAmount = 0;
        loading.AddComponent<LoadCompletedJigsawPuzzle>().enabled = false;

        GameObject panel = Asset("Prefabs/JigsawPuzzle/PuzzlePanel");
        panel.transform.localPosition = new Vector3(2.5f, 0, 3);
        // Box first sets 1 × 1 × 0.1, and the size is then widened to 3 × 2. The untagged slots
        // that Slots lays out over this panel cover that area exactly.
        Box(panel, "PuzzlePanel", 0.1f).size = new Vector3(3, 2, 0.1f);
        Slots(panel, null);

        // Removing the handler before adding it leaves one subscription, so a second Setup does
        // not build each scene twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    static void Build(Scene scene)
    {
        // Scene0 must be tested before the StartsWith branch, which would otherwise take it. Any
        // other name starting with Scene, such as Scene7, gets a level, and names such as Start's
        // siblings that match nothing get no objects.
        if (scene.name == "Start")
        {
            Make("Xml").AddComponent<Xml>();
            GameObject splash = Make("Splash");
            splash.AddComponent<Image>();
            splash.AddComponent<LinkScene00>();
        }
        else if (scene.name == "Scene0")
        {
            Hub();
        }
        else if (scene.name.StartsWith("Scene"))
        {
            Level();
        }
    }

    static void Hub()
    {
        GameObject audio = Audio();
        GameObject completed = Make("CompletedJigsawPuzzle");
        // LinkMod stands where the PuzzlePanel asset is placed, at (2.5, 0, 3), 3 units ahead of
        // the player.
        GameObject linkMod = Make("LinkMod", null, 2.5f, 0, 3);
        GameObject camera = MainCamera();
        GameObject linkSceneObj = Make("LinkSceneObj", camera);
        // Inactive, so the Fade made under it gets no Awake and runs no Start or Update until this
        // object is switched on.
        linkSceneObj.SetActive(false);
        GameObject fade = Fade(linkSceneObj, linkMod);
        GameObject aim = Make("MiaoZhun", camera);
        GameObject reticle = Make("Reticle", aim, 0, 0, 2);
        GameObject oldScene = Make("OldScene", aim);

        // The camera is still inactive, so none of these scripts is awoken while its fields are
        // empty. SetActive(true) below wakes them all at once, with every reference already set.
        Reserve2 reserve = camera.AddComponent<Reserve2>();
        reserve.CompletedJigsawPuzzles = completed;
        reserve.pOldScene = oldScene;
        Scene0LinkScene link = camera.AddComponent<Scene0LinkScene>();
        link.CompletedJigsawPuzzle = completed;
        link.pOldScene = oldScene;
        link.MiaoZhun = aim;
        link.LinkSceneObj = linkSceneObj;
        link.Audio = audio;
        CreatePuzzle create = camera.AddComponent<CreatePuzzle>();
        create.SceneCompletedJigsawPuzzle = completed;
        create.LinkMod = linkMod;
        camera.AddComponent<Out>().LinkScenepPlane = fade;
        camera.AddComponent<MiaoZhunPos>().MiaoZhunObj = reticle;
        camera.AddComponent<TeXiao>();
        camera.SetActive(true);

        GameObject dialog = Make("QuitDialog");
        dialog.AddComponent<WaitQuit>().MainCamera = camera;
        // Quit at (-1, 0, -4) and NoQuit at (1, 0, -4) sit 4 units behind the player, who looks
        // along +z. Each is a 1 × 1 × 1 box found by its tag.
        Box(Make("Quit", dialog, -1, 0, -4), "Quit");
        Box(Make("NoQuit", dialog, 1, 0, -4), "NoQuit");
    }

    static void Level()
    {
        GameObject audio = Audio();
        // This one root, named "24", is handed to DetectionAndMov.Sky,
        // Reserve2.UnfinishedJigsawPuzzles and CreatePinTu.PinTuShuLiang.
        GameObject loose = Make("24");
        GameObject board = Make("Board", null, 0, 0, 4);
        GameObject panel = Make("PuzzlePanel", board);
        // Unlike the slots on the PuzzlePanel asset, these get boxes tagged PuzzlePanel, because a
        // tag is passed.
        GameObject slots = Slots(panel, "PuzzlePanel");
        GameObject over = Make("Over", board);
        over.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        GameObject camera = MainCamera();
        GameObject fade = Fade(Make("Canvas", camera), null);
        GameObject aim = Make("MiaoZhun", camera);
        GameObject reticle = Make("Reticle", aim, 0, 0, 2);
        GameObject hold = Make("Hold", aim);

        // As in Hub, every script is added and wired while the camera is inactive, and all of them
        // are woken together at SetActive(true) at the end.
        DetectionAndMov detection = camera.AddComponent<DetectionAndMov>();
        detection.MiaoZhun = aim;
        detection.pPinTu = hold;
        detection.PinTuUp = over;
        detection.MinCrmera = camera;
        detection.Sky = loose;
        detection.Audio = audio;
        Victory victory = camera.AddComponent<Victory>();
        // Victory and Reserve2 start disabled. They still get Awake when the camera is switched
        // on, but Frame skips their Start and Update until enabled is set true.
        victory.enabled = false;
        victory.PuzzlePanelDown = slots;
        victory.LinkScenepPlane = fade;
        victory.Audio = audio;
        Reserve2 reserve = camera.AddComponent<Reserve2>();
        reserve.enabled = false;
        reserve.UnfinishedJigsawPuzzles = loose;
        reserve.PaletteUpJigsawPuzzles = slots;
        reserve.pPinTu = hold;
        reserve.PuzzlePanelUp = over;
        camera.AddComponent<initScene>();
        PinBanAction rule = camera.AddComponent<PinBanAction>();
        // 4 rows × 6 columns = 24, the same count and layout that Slots makes.
        rule.PinTurowQuantity = 4;
        rule.PinTuColumQuantity = 6;
        rule.PinBanShangDown = slots;
        CreatePinTu create = camera.AddComponent<CreatePinTu>();
        create.PinTuShuLiang = loose;
        create.PuzzlePanel = panel;
        create.GanRaoShuLiang = new[] { 2, 2 };
        create.GanRaoMaterial = CuoWu;
        create.FanWeiGeShu = new[] { 14, 14 };
        create.FanWei = new[] { 5f, 6.5f, 8f };
        camera.AddComponent<Out>().LinkScenepPlane = fade;
        camera.AddComponent<MiaoZhunPos>().MiaoZhunObj = reticle;
        camera.AddComponent<TeXiao>();
        camera.SetActive(true);
    }

    /// <summary>The main camera at the origin, inactive until its scripts are wired.</summary>
    static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera");
        camera.SetActive(false);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>Five audio sources, and the sky: six thin boxes, walls 50 units off the player on each side.</summary>
    static GameObject Audio()
    {
        GameObject audio = Make("Audio");
        for (int i = 0; i < 5; i++)
        {
            audio.AddComponent<AudioSource>();
        }
        GameObject sky = Make("Sky");
        Vector3[] axes = { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) };
        for (int i = 0; i < 6; i++)
        {
            BoxCollider wall = Box(sky, "Sky");
            wall.center = axes[i % 3] * (i < 3 ? 50 : -50);
            // Worked for i = 0: center (50, 0, 0), size (100, 100, 100) − (99, 0, 0) = (1, 100,
            // 100), a slab one unit thick at x = 50. i = 3 gives the same slab at x = −50, so i
            // and i + 3 face each other. All six colliders sit on the one root Sky object, not
            // under Audio.
            wall.size = Vector3.one * 100 - axes[i % 3] * 99;
        }
        return audio;
    }

    static GameObject Fade(GameObject parent, GameObject linkMod)
    {
        GameObject fade = Make("Fade", parent);
        fade.AddComponent<Image>();
        fade.AddComponent<StartGradualChange>();
        LinkScene link = fade.AddComponent<LinkScene>();
        link.enabled = false;
        link.LinkMod = linkMod;
        return fade;
    }

    /// <summary>Child 0 "Slots" of the panel: 4 rows of 6 slots "1" … "24", each with a box when tagged.</summary>
    static GameObject Slots(GameObject panel, string tag)
    {
        GameObject slots = Make("Slots", panel);
        for (int i = 0; i < 24; i++)
        {
            // Integer division gives the row. For i = 0: x = (0 − 2.5) × 0.5 = −1.25 and y = 1.5 ×
            // 0.5 = 0.75, top left. For i = 23: x = 1.25 and y = (1.5 − 3) × 0.5 = −0.75, bottom
            // right. Spacing 0.5 matches the slot scale, so the 6 × 4 half-unit slots span 3 × 2.
            GameObject slot = Make((i + 1).ToString(), slots, (i % 6 - 2.5f) * 0.5f, (1.5f - i / 6) * 0.5f, 0);
            slot.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            if (tag != null)
            {
                Box(slot, tag, 0.1f);
            }
        }
        return slots;
    }

    /// <summary>A piece: a box tagged "PinTu" with Direction; child 0 the back, child 1 the face.</summary>
    static void Piece(string path)
    {
        GameObject piece = Asset(path);
        Box(piece, "PinTu", 0.2f);
        piece.AddComponent<Direction>();
        Make("Back", piece);
        Make("Face", piece).AddComponent<Renderer>();
    }

    static GameObject Asset(string path)
    {
        // The name is the part after the last slash: "Prefabs/GanRao/GanRao3" gives "GanRao3". A
        // path with no slash gives LastIndexOf −1, so the whole path is kept.
        GameObject asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        // Put marks the root as an asset before any caller adds components. That makes it, and
        // everything later made under it, inactive in the hierarchy, so those components get no
        // Awake, Start or Update until a copy is instantiated.
        Resources.Put(path, asset);
        return asset;
    }

    static BoxCollider Box(GameObject g, string tag, float depth = 1)
    {
        // The tag goes on the GameObject, so a repeated Box on one object, as for the six Sky
        // walls, just sets it again. Each call adds a new collider, 1 × 1 × depth until the caller
        // resizes it.
        g.tag = tag;
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(1, 1, depth);
        return box;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            // The parent is set before the position, so x, y and z are relative to the parent.
            // With no parent they are world coordinates.
            g.transform.parent = parent.transform;
        }
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }
}
