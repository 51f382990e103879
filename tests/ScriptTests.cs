/*
 * Tests of the scripts that the example's scenes don't hold, and of the aim's helpers in a level:
 * Prompt, Fadeout, FangDaSuoXiao, MiaoZhunPos, TeXiao, OrbitCam, ScenesMov, ExampleRenderScale, Test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.VR;
using VRStandardAssets.Examples;
using Xunit;

public class ScriptTests
{
    /// <summary>
    /// When parent is null the ?. yields null, so the new object stays at the scene root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        return g;
    }

    /// <summary>
    /// Returns the material read back through the renderer, so assertions check the same material
    /// the scripts under test reach that way.
    /// </summary>
    static Material Painted(GameObject g, float transparency)
    {
        Material material = new Material("Glass");
        material.SetFloat("_Transparency", transparency);
        g.AddComponent<Renderer>().material = material;
        return g.GetComponent<Renderer>().material;
    }

    [Fact]
    public void PromptStartsTheFadeoutOfTheFirstPieceOverTheBoard()
    {
        Play.Load("Empty");
        GameObject over = Make("Over"), tag = Make("Scene0Pieces");
        Material first = Painted(Make("Face", Make("A", tag)), 1), second = Painted(Make("Face", Make("B", tag)), 1);
        Make("Prompt").AddComponent<Prompt>().PuzzlePanelUp = over;
        Play.Frames(2);
        GameObject piece = Make("5", over);
        // The piece stays inactive while Fadeout is added and set, so Unity holds back its Awake
        // and OnEnable until FadeoutTag is in place. Fadeout also starts disabled, and the test
        // never enables it itself.
        piece.SetActive(false);
        Fadeout fadeout = piece.AddComponent<Fadeout>();
        fadeout.enabled = false;
        fadeout.FadeoutTag = tag;
        piece.SetActive(true);
        Play.Frames(3);
        // After three frames both faces must be below their starting 1, with B's face lower than
        // A's.
        Assert.True(first.GetFloat("_Transparency") < 1 && second.GetFloat("_Transparency") < first.GetFloat("_Transparency"));
        Play.Frames(50);
        Assert.False(tag.activeSelf);
        Assert.False(fadeout.enabled);
    }

    [Fact]
    public void FangDaSuoXiaoRaisesTheTransparencyForTwoSecondsThenLowersIt()
    {
        Play.Load("Empty");
        GameObject glow = Make("Glow");
        Material material = Painted(glow, 0.2f);
        glow.AddComponent<FangDaSuoXiao>();
        // Expects a rise of 0.005 per frame: after 119 frames, 0.2 + 0.595 = 0.795, checked to
        // three places.
        Play.Frames(119);
        Assert.Equal(0.2f + 119 * 0.005f, material.GetFloat("_Transparency"), 3);
        // After 240 frames in all, the value must be back at 0.2, checked to two places.
        Play.Frames(121);
        Assert.Equal(0.2f, material.GetFloat("_Transparency"), 2);
    }

    [Fact]
    public void TheReticleShowsWhatTheAimIsOn()
    {
        Play.Fresh();
        Play.Write("Scene1", Play.Loose("3", new Vector3(0, 0, -5)));
        Play.Load("Scene1");
        Transform reticle = Play.Find("Main Camera/MiaoZhun/Reticle").transform;
        // Each case gives the reticle's expected scale and the sign of its offset along the
        // target's forward. On piece 24/3 the reticle sits 0.01 in front of the hit point; on slot
        // 4 it sits 0.01 behind it.
        foreach ((string path, float scale, float side) in new[] { ("24/3", 0.011f, 1f), (Play.Slot(4), 0.008f, -1f) })
        {
            Play.Do("look " + path);
            Transform camera = Play.Camera.transform, on = Play.Find(path).transform;
            Physics.Raycast(camera.position, camera.forward, out RaycastHit hit);
            Assert.True(reticle.position == hit.point + on.forward * (0.01f * side));
            Assert.Equal(scale, reticle.localScale.x);
        }
        // Pitched 80 degrees up, the camera aims at the Sky. While the Sky's box colliders are
        // hit, the reticle must be at scale 0.01 and local z 2. With them disabled it must be at
        // 0.015 and the same z.
        Play.Camera.transform.rotation = Quaternion.Euler(-80, 0, 0);
        Play.Frames(1);
        Assert.Equal((0.01f, 2f), (reticle.localScale.x, reticle.localPosition.z));
        foreach (BoxCollider wall in Play.Find("Sky").GetComponents<BoxCollider>())
        {
            wall.enabled = false;
        }
        Play.Frames(1);
        Assert.Equal((0.015f, 2f), (reticle.localScale.x, reticle.localPosition.z));
    }

    [Fact]
    public void TheHoverEffectFollowsTheAimOnAPiece()
    {
        Play.Fresh();
        Play.Load("Scene1");
        Play.Do("look 24/3");
        // Aiming at 24/3 adds a cloned particle system as its third child. Aiming at a slot
        // afterwards must leave two children.
        Assert.Equal("ParticleSystem(Clone)", Play.Find("24/3").transform.GetChild(2).name);
        Play.Do("look " + Play.Slot(1));
        Assert.Equal(2, Play.Find("24/3").transform.childCount);
    }

    [Fact]
    public void OrbitCamCirclesItsTargetWithThePitchHeldInItsLimits()
    {
        Play.Load("Empty");
        GameObject target = Make("Target");
        target.transform.position = new Vector3(1, 0, 0);
        OrbitCam orbit = Make("Camera").AddComponent<OrbitCam>();
        orbit.target = target.transform;
        // With these axes held for ten frames, the yaw must reach 50, which is 5 degrees per unit
        // per frame, and the pitch must end at 80.
        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", -10);
        Play.Frames(10);
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        Vector3 angles = orbit.transform.eulerAngles;
        Assert.Equal(80, angles.x, 3);
        Assert.Equal(50, angles.y, 3);
        Assert.Equal(10, Vector3.Distance(orbit.transform.position, target.transform.position), 3);
        Assert.True(orbit.transform.position + orbit.transform.forward * 10 == target.transform.position);

        OrbitCam tilted = Make("Tilted").AddComponent<OrbitCam>();
        tilted.target = target.transform;
        // A starting pitch of -10 must survive a frame; Unity's eulerAngles reports it as 350.
        tilted.transform.rotation = Quaternion.Euler(-10, 0, 0);
        Play.Frames(1);
        Assert.Equal(350, tilted.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void KeyAHangsTheAimedPieceOnTheAimAndItFollowsTheAim()
    {
        Play.Load("Empty");
        GameObject aim = Make("MiaoZhun"), piece = Make("7"), placed = Make("8"), wall = Make("Wall");
        piece.tag = "PinTu";
        placed.tag = "PuzzlePanelPinTu";
        foreach (GameObject g in new[] { piece, placed, wall })
        {
            g.AddComponent<BoxCollider>();
        }
        piece.transform.position = new Vector3(3, 0, 5);
        placed.transform.position = new Vector3(0, 0, 5);
        wall.transform.position = new Vector3(0, 0, 10);
        wall.transform.localScale = new Vector3(40, 40, 1);
        aim.AddComponent<ScenesMov>().MiaoZhun = aim;
        Play.Frames(1);
        aim.transform.LookAt(piece.transform);
        Input.Press("a", true);
        Play.Frames(2);
        Assert.Equal("MiaoZhun", piece.transform.parent.name);
        // Turned 20 degrees left from the origin, the ray meets the wall's near face at z 9.5 and
        // x about -3.46. Piece 7 must then sit at about (-3.46, 0, 9.4).
        aim.transform.rotation = Quaternion.Euler(0, -20, 0);
        Play.Frames(1);
        Physics.Raycast(aim.transform.position, aim.transform.forward, out RaycastHit hit);
        Assert.Equal("Wall", hit.collider.name);
        Assert.True(piece.transform.position == hit.point - new Vector3(0, 0, 0.1f));
    }

    [Fact]
    public void ExampleRenderScaleSetsTheRenderScale()
    {
        Play.Load("Empty");
        Make("VR").AddComponent<ExampleRenderScale>();
        Play.Frames(1);
        Assert.Equal(1.5f, VRSettings.renderScale);
    }

    [Fact]
    public void TestLogsItsValues()
    {
        Play.Load("Empty");
        Make("Test").AddComponent<Test>();
        StringWriter log = new StringWriter();
        // Console output is captured for one frame only. Carriage returns are dropped, so the
        // expected text holds with either line ending.
        System.Console.SetOut(log);
        Play.Frames(1);
        System.Console.SetOut(TextWriter.Null);
        Assert.Equal("2\n2.75\nYes\n", log.ToString().Replace("\r", ""));
    }
}
