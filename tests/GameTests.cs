/*
 * Plays the game headless through Program.Load and Program.Execute, exactly as console commands
 * would. Console output is checked by swapping Console.Out during a call. Each test reloads the
 * scene first, but statics such as PlayerPrefs, Game_Manager.Instance and Advertisement.outcome
 * carry over between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Shader.Find returns this shader only if a .shader file beside the program declares it.
    /// </summary>
    const string Jelly = "2DxFX/Standard/Jelly";

    /// <summary>
    /// Console.Out is restored in the finally block even when the action throws, so one failure
    /// does not silence later output.
    /// </summary>
    static string Capture(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Unlike GameObject.Find, this also returns hidden roots such as BrokenKnife, but it skips
    /// objects kept by DontDestroyOnLoad.
    /// </summary>
    static GameObject Root(string name) => SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(o => o.name == name);

    [Fact]
    public void Backgrounds_slide_down_in_turn_and_each_pass_is_counted()
    {
        // The count is read before loading, so the later checks are relative to whatever earlier
        // tests left.
        var passes = Game_Manager.Instance.countBg;
        Program.Load();
        var first = GameObject.Find("BG1");

        // Ten seconds is 500 frames; BG1 should then be just below zero in y, with z unchanged.
        Program.Execute("wait 10");
        Assert.InRange(first.transform.position.y, -0.25f, -0.05f);
        Assert.Equal(10.6f, first.transform.position.z, 3);

        // After 21 s in all, BG1 is hidden and back at its start, BG2 is active and the saved BG
        // index is 2.
        Program.Execute("wait 11");
        Assert.False(first.activeSelf);
        Assert.Equal("(0.0, 26.4, 10.6)", first.transform.position.ToString());
        Assert.NotNull(GameObject.Find("BG2"));
        Assert.Equal(2, PlayerPrefs.GetInt("BG"));

        // After 410 s in all, one full pass is counted, BG1 is back near its 10 s height and BG20
        // has returned to its start.
        var output = Capture(() => Program.Execute("wait 389"));
        Assert.Equal(passes + 1, Game_Manager.Instance.countBg);
        Assert.DoesNotContain("Exception", output);
        Assert.InRange(first.transform.position.y, -0.25f, -0.05f);
        Assert.Equal("(0.0, 26.4, 10.6)", Root("BG20").transform.position.ToString());

        Program.Execute("wait 11");
        Assert.False(first.activeSelf);
        Assert.NotNull(GameObject.Find("BG2"));

        // Reloading the scene must not add to the pass count.
        Program.Load();
        Assert.Equal(passes + 1, Game_Manager.Instance.countBg);
    }

    [Fact]
    public void Broken_knife_pieces_fly_off_only_while_it_is_shown()
    {
        Program.Load();
        // BrokenKnife's children, keyed by name, are read through the Transform enumerator.
        var pieces = Root("BrokenKnife").transform.Cast<Transform>().ToDictionary(t => t.gameObject.name);
        Program.Execute("wait 1");
        // All pieces stay at the origin while BrokenKnife is hidden, because their scripts are not
        // running.
        Assert.All(pieces.Values, t => Assert.Equal("(0.0, 0.0, 0.0)", t.position.ToString()));

        Program.Execute("wait 5");
        var before = pieces.ToDictionary(p => p.Key, p => p.Value.position);
        var turned = pieces["KnifePieceLeft"].eulerAngles.z;
        Program.Execute("wait 1");
        // Over one second (50 frames), the left piece moves by (-4, -4, 0), which is 0.08 per axis
        // each frame.
        Assert.Equal("(-4.0, -4.0, 0.0)", (pieces["KnifePieceLeft"].position - before["KnifePieceLeft"]).ToString());
        // Adding 360 before the remainder keeps the difference correct when the angle wraps past
        // 360.
        Assert.Equal(40, (pieces["KnifePieceLeft"].eulerAngles.z - turned + 360) % 360, 2);
        Assert.Equal("(4.0, -4.0, 0.0)", (pieces["KnifePieceRight"].position - before["KnifePieceRight"]).ToString());
        Assert.Equal("(0.0, 2.0, 0.0)", (pieces["KnifePieceUp"].position - before["KnifePieceUp"]).ToString());
    }

    [Fact]
    public void Countdown_holds_E36_then_it_falls_into_the_target_which_shows_the_broken_knife()
    {
        Program.Load();
        var knife = GameObject.Find("E36");
        // For the first 4 s the knife is held kinematic at y = 3 while Countdown is shown.
        Program.Execute("wait 4");
        Assert.Equal("(0.0, 3.0, 0.0)", knife.transform.position.ToString());
        Assert.True(knife.GetComponent<Rigidbody>().isKinematic);
        Assert.NotNull(GameObject.Find("Countdown"));

        // By 5 s the countdown has gone, the knife falls into the target, "knife" is printed and
        // BrokenKnife is shown.
        var output = Capture(() => Program.Execute("wait 1"));
        Assert.False(knife.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(GameObject.Find("Countdown"));
        Assert.Contains("knife", output);
        Assert.True(Root("BrokenKnife").activeSelf);

        Program.Load();
        // Without the DesObj tag, the knife falls through the target and nothing breaks.
        GameObject.Find("E36").tag = "Untagged";
        output = Capture(() => Program.Execute("wait 5"));
        Assert.True(GameObject.Find("E36").transform.position.y < 0);
        Assert.DoesNotContain("knife", output);
        Assert.False(Root("BrokenKnife").activeSelf);
    }

    [Fact]
    public void Sound_choice_is_applied_at_load_and_toggled_from_the_dialogue()
    {
        // SoundOn = 1 disables the music during load, before any frame runs; after one frame
        // OnButton is hidden and OffButton is shown.
        PlayerPrefs.SetInt("SoundOn", 1);
        Program.Load();
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().enabled);
        Program.Execute("wait 0.02");
        Assert.Null(GameObject.Find("OnButton"));
        Assert.NotNull(GameObject.Find("OffButton"));

        PlayerPrefs.SetInt("SoundOn", 0);
        Program.Load();
        var music = GameObject.Find("Music").GetComponent<AudioSource>();
        Program.Execute("wait 0.02");
        // The dialogue is opened by a click, just as the button would do.
        Program.Execute("click SoundSettings SettingButtonOnClick");
        Assert.NotNull(GameObject.Find("SoundDialogue"));

        // The first toggle shows a video ad and turns sound off, saving 1; the second toggle turns
        // it back on and saves 0.
        var output = Capture(() => Program.Execute("click SoundSettings SoundOnOffButtonOnClick"));
        Assert.Contains("video ad shown", output);
        Assert.False(music.enabled);
        Assert.Null(GameObject.Find("OnButton"));
        Assert.NotNull(GameObject.Find("OffButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));

        Program.Execute("click SoundSettings SoundOnOffButtonOnClick");
        Assert.True(music.enabled);
        Assert.NotNull(GameObject.Find("OnButton"));
        Assert.Null(GameObject.Find("OffButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));

        Program.Execute("click SoundSettings DoneButtonOnClick");
        Assert.Null(GameObject.Find("SoundDialogue"));
    }

    [Fact]
    public void Rewarded_video_replays_the_game_only_when_watched_to_the_end()
    {
        Program.Load();
        Program.Execute("wait 5");
        var player = CharacterControl.Instance;
        foreach (var outcome in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // Each non-Finished outcome is set only for one click and reset in the finally block,
            // so later tests see Finished.
            Advertisement.outcome = outcome;
            try
            {
                Program.Execute("click Ads ShowRewardedVideoAdUnity");
            }
            finally
            {
                Advertisement.outcome = ShowResult.Finished;
            }
            Assert.Same(player, CharacterControl.Instance);
            Assert.Null(GameObject.Find("Countdown"));
        }

        // A Finished outcome reloads the scene, giving a new CharacterControl and a Countdown
        // again.
        Program.Execute("click Ads ShowRewardedVideoAdUnity");
        Assert.NotSame(player, CharacterControl.Instance);
        Assert.NotNull(GameObject.Find("Countdown"));

        Program.Load();
        // The ID is changed after load but before the first frame, so the scripts start with the
        // empty ID.
        GameObject.Find("Ads").GetComponent<UnityAdsScript>().GooglePlayGameID = "";
        Program.Execute("wait 0.02");
        var output = Capture(() => Program.Execute("click SoundSettings SoundOnOffButtonOnClick"));
        Assert.DoesNotContain("video ad shown", output);
    }

    [Fact]
    public void Jelly_effect_gives_its_renderer_a_jelly_material_and_puts_the_default_back()
    {
        Program.Load();
        var sprite = GameObject.Find("JellySprite");
        var effect = sprite.GetComponent<_2dxFX_Jelly>();
        // The fields are set before the first frame; the test expects an _Alpha of 1 − 0.25 = 0.75
        // and expects Heat to appear as _Distortion.
        effect._Alpha = 0.25f;
        effect.Heat = 2;
        effect.Inside = 1.5f;
        effect.Speed = 3;
        Program.Execute("wait 0.02");
        var material = sprite.GetComponent<Renderer>().sharedMaterial;
        Assert.Equal(Jelly, material.shader.name);
        Assert.Equal(new[] { 0.75f, 2, 1.5f, 3 }, new[] { "_Alpha", "_Distortion", "_Inside", "_Speed" }.Select(material.GetFloat));
        var image = GameObject.Find("JellyImage");
        Assert.Equal(Jelly, image.GetComponent<Image>().material.shader.name);
        Assert.Equal(0, image.GetComponent<Image>().material.GetFloat("_Alpha"));

        // A forced material is used as given, and the effect changes its shader to Jelly.
        var forced = new Material(Shader.Find("Sprites/Default"));
        effect.ForceMaterial = forced;
        Program.Execute("wait 0.02");
        Assert.Same(forced, sprite.GetComponent<Renderer>().sharedMaterial);
        Assert.Equal(Jelly, forced.shader.name);

        // Disabling a component sends OnDisable at once, so the default shader is back before the
        // next frame.
        image.GetComponent<_2dxFX_Jelly>().enabled = false;
        Assert.Equal("Sprites/Default", image.GetComponent<Image>().material.shader.name);
    }

    [Fact]
    public void Notice_opens_its_pages_and_saves_the_acceptance_at_once()
    {
        Program.Load();
        var output = Capture(() =>
        {
            // Each click prints one page address through OpenURL, one per line.
            Program.Execute("click Notice privacypolicy");
            Program.Execute("click Notice termandcondition");
        });
        Assert.Equal(new[] { "http://studio.example/gamestudio/privacy-policy/", "http://studio.example/gamestudio/terms-of-use/" },
            output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

        // The prefs file is deleted first, so the assertion sees only what accept writes, with no
        // Quit needed.
        File.Delete("PlayerPrefs");
        Program.Execute("click Notice accept");
        Assert.Contains("notice=10", File.ReadAllLines("PlayerPrefs"));
        Assert.Null(Root("Notice"));
    }
}
