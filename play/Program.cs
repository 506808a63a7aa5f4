/*
 * Builds the game's scene in code, registers it as build scene 0 and loads it, then runs one
 * console command per input line until input ends, when Application.Quit is called (in this engine
 * that saves the player prefs). The "wait" command drives the player loop frame by frame. The
 * "click" command finds an active object and sends a method name to its scripts. The "show"
 * command prints the scene's objects, depth first, with their state.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the game's scene in code as scene 0, loads it, then runs the player loop by the
/// commands read from standard input, one a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Material float names that Show prints; a name is printed only when the material has had that
    /// float set.
    /// </summary>
    static readonly string[] MaterialFloats = { "_Alpha", "_Distortion", "_Inside", "_Speed" };

    public static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
        Application.Quit();
    }

    /// <summary>
    /// Registers the scene as the build's scene 0 and loads it.
    /// </summary>
    public static void Load()
    {
        // Tests call Load many times, and this check keeps the build list at one entry.
        if (SceneManager.scenesInBuild.Count == 0) SceneManager.scenesInBuild.Add(BuildScene);
        // Loading index 0 destroys the current scene's root objects and runs BuildScene again.
        SceneManager.LoadScene(0);
    }

    public static void Execute(string line)
    {
        // Runs of spaces are dropped, so "wait  10" still has two words; tabs are not separators.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The number is read with the invariant culture and turned into frames of 0.02 s: "wait
        // 0.02" runs 1 frame and "wait 10" runs 500; "wait 0.005" rounds to 0 frames and runs
        // none.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            for (var frames = PlayerLoop.Frames(seconds); frames > 0; frames--) PlayerLoop.RunFrame();
        }
        else if (words.Length == 3 && words[0] == "click")
        {
            // Find returns only objects that are active in the hierarchy, so clicking a hidden
            // object prints the message below.
            var target = GameObject.Find(words[1]);
            if (target == null) Console.WriteLine("no active object " + words[1]);
            else target.SendMessage(words[2]);
        }
        else if (words.Length == 1 && words[0] == "show")
        {
            foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root.transform);
        }
        else
        {
            // Any other input, including "wait" with a number that does not parse, prints this
            // usage line.
            Console.WriteLine("commands: wait SECONDS | click OBJECT METHOD | show");
        }
    }

    static void Show(Transform transform)
    {
        var gameObject = transform.gameObject;
        // Position uses Vector3.ToString, with one decimal per axis; the z angle is also printed
        // with one decimal.
        var line = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} z {3:F1}", gameObject.name,
            gameObject.activeSelf ? "active" : "hidden", transform.position, transform.eulerAngles.z);
        var audio = gameObject.GetComponent<AudioSource>();
        if (audio != null) line += audio.enabled ? " audio on" : " audio off";
        var body = gameObject.GetComponent<Rigidbody>();
        if (body != null) line += body.isKinematic ? " kinematic" : " not kinematic";
        // A Renderer's shared material wins; the Image's material is used only when there is no
        // Renderer or its shared material is null.
        var material = gameObject.GetComponent<Renderer>()?.sharedMaterial ?? gameObject.GetComponent<Image>()?.material;
        if (material != null)
        {
            line += " shader " + material.shader?.name;
            foreach (var name in MaterialFloats)
            {
                // The format "0.##" prints 0.75 as 0.75 and 2.0 as 2.
                if (material.HasProperty(name)) line += string.Format(CultureInfo.InvariantCulture, " {0}={1:0.##}", name, material.GetFloat(name));
            }
        }
        Console.WriteLine(line);
        // The transform enumerates objects whose parent is this transform, so hidden children are
        // printed too.
        foreach (Transform child in transform) Show(child);
    }

    static void BuildScene()
    {
        // Twenty unparented backgrounds all start at (0, 26.4, 10.6); the test expects each one to
        // come back to this point after its pass.
        var backgrounds = new GameObject[20];
        for (int i = 0; i < backgrounds.Length; i++)
        {
            backgrounds[i] = new GameObject("BG" + (i + 1));
            backgrounds[i].transform.position = new Vector3(0, 26.4f, 10.6f);
        }
        new GameObject("Background").AddComponent<Explosion_Effect>().BGs = backgrounds;

        var music = new GameObject("Music").AddComponent<AudioSource>();
        // One AudioSource is shared by both sound scripts through their AudioLisner fields.
        music.gameObject.AddComponent<SoundControllerInWholeGame>().AudioLisner = music;
        var soundSettings = new GameObject("SoundSettings").AddComponent<SoundSettings>();
        soundSettings.SoundSettingDialogue = new GameObject("SoundDialogue");
        soundSettings.OnButton = new GameObject("OnButton");
        soundSettings.OffButton = new GameObject("OffButton");
        soundSettings.AudioLisner = music;

        var ads = new GameObject("Ads").AddComponent<UnityAdsScript>();
        // Both IDs are non-empty; the tests expect no ad to be shown after the Google Play ID is
        // set to an empty string.
        ads.GooglePlayGameID = "1000001";
        ads.AppleGameID = "1000002";
        new GameObject("Player").AddComponent<CharacterControl>();
        new GameObject("Notice").AddComponent<notice>();
        new GameObject("Countdown").AddComponent<countdown>();

        // The knife starts 3 units above Target. Both colliders have the default radius of 0.5, so
        // they touch once the centres are less than 1 apart. Only the target is a trigger, and a
        // pair needs at least one trigger to be checked.
        var knife = new GameObject("E36") { tag = "DesObj" };
        knife.transform.position = new Vector3(0, 3, 0);
        knife.AddComponent<Rigidbody>();
        knife.AddComponent<Collider>();
        var target = new GameObject("Target");
        target.AddComponent<Collider>().isTrigger = true;
        var brokenKnife = new GameObject("BrokenKnife");
        target.AddComponent<Objects_Destroy>().knifeDes = brokenKnife;
        new GameObject("KnifePieceLeft").AddComponent<KnifeBreak>().transform.parent = brokenKnife.transform;
        new GameObject("KnifePieceRight").AddComponent<KnifeBreak1>().transform.parent = brokenKnife.transform;
        new GameObject("KnifePieceUp").AddComponent<KnifeBreak2>().transform.parent = brokenKnife.transform;
        // BuildScene runs while the scene is loading, so this only clears activeSelf and sends no
        // OnDisable. The pieces stay asleep until BrokenKnife is shown.
        brokenKnife.SetActive(false);

        // One effect sits on a SpriteRenderer and one on an Image, so both material paths in Show
        // are exercised.
        new GameObject("JellySprite").AddComponent<SpriteRenderer>().gameObject.AddComponent<_2dxFX_Jelly>();
        new GameObject("JellyImage").AddComponent<Image>().gameObject.AddComponent<_2dxFX_Jelly>();
    }
}
