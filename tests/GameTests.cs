/*
 * Each test resets the engine through Example.Begin, which builds the Splash scene, then either
 * runs that scene or loads another at once, and drives it with the console's own command lines.
 * Engine.drawn holds only the last frame's draws, since Step clears it before OnGUI, while
 * Engine.log and PlayerPrefs build up until the next Begin. A click or key is seen only in the one
 * frame that Do runs for it, and that frame draws before the click is handled. So a test that
 * checks the drawing after a click adds "wait 0.02", which rounds to one extra frame (0.02 × 64 =
 * 1.28).
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// What each script does, run through the example's own scenes and commands. One class, so
// that the engine's static state is never shared by two tests at once.
public class GameTests
{
    /// <summary>
    /// A line that cannot be read prints a message and does not fail the test.
    /// </summary>
    static void Do(params string[] lines)
    {
        foreach (var line in lines) Example.Do(line);
    }

    static void Menu()
    {
        Example.Begin();
        // Menu is loaded before any frame runs, so the Splash objects, PlayerPref_init among them,
        // are dropped unrun and the menu starts from the empty PlayerPrefs that Reset left.
        Engine.Load("Menu");
    }

    static void GamePlay(int insanCond)
    {
        Example.Begin();
        // This must come before the load because Build picks the pause script as pause[insan_cond
        // - 1]; left at 0, the index would be -1 and throw.
        PlayerPrefs.SetInt("insan_cond", insanCond);
        Engine.Load("GamePlay");
    }

    /// <summary>
    /// Gives 0 while Turn was never set, since the stub Animator returns the default for a missing
    /// name.
    /// </summary>
    static int Turn => GameObject.Find("driver").GetComponent<Animator>().GetInteger("Turn");

    [Fact]
    public void Splash_fades_the_logo_in_and_out_then_loads_the_menu_after_3_s()
    {
        Example.Begin();
        var logo = GameObject.Find("logo").GetComponent<GUITexture>();
        Engine.Step();
        Assert.Equal(0, logo.color.a);
        var highest = 0f;
        // Together with the first frame this makes 191 frames, 191/64 ≈ 2.98 s, still under 3 s.
        // The wait 0.1 below rounds 6.4 to 6 frames, reaching 197/64 ≈ 3.08 s.
        for (var frame = 0; frame < 190; frame++)
        {
            Engine.Step();
            highest = Math.Max(highest, logo.color.a);
        }
        Assert.Equal(("Splash", 0.5f), (Engine.scene, highest));
        Do("wait 0.1");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void First_run_sets_the_check_boxes()
    {
        Example.Begin();
        // One frame runs PlayerPref_init while the prefs are still empty, which is the first-run
        // case.
        Engine.Step();
        Assert.Equal(new[] { 1, 0, 1, 0, 0, 1 }, Enumerable.Range(1, 6).Select(n => PlayerPrefs.GetInt("check_box" + n)));
    }

    [Fact]
    public void A_click_on_VR_swaps_it_for_VR_Hover_once()
    {
        Menu();
        // The click frame draws VR before its button takes the click; the extra frame draws the
        // new state.
        Do("click 300 590", "wait 0.02");
        Assert.Contains("button VR_Hover (180, 520, 328, 146)", Engine.drawn);
        Assert.DoesNotContain("button VR (180, 520, 328, 146)", Engine.drawn);
    }

    [Fact]
    public void Play_with_the_default_options_loads_the_game_after_1_s()
    {
        Menu();
        Do("click 400 700", "wait 0.02");
        Assert.Equal(2, PlayerPrefs.GetInt("insan_cond"));
        Assert.Equal(new[] { "texture lod (0, 0, 1280, 800)" }, Engine.drawn);
        Assert.Contains("SendMessage HideBanner to camera: no receiver", Engine.log);
        // Time.time is 1/64 after the click frame and 2/64 after wait 0.02. The 58 frames of wait
        // 0.9 (57.6 rounded) bring it to 60/64 ≈ 0.94 s, still Menu; wait 0.1 adds 6 frames, for
        // 66/64 ≈ 1.03 s.
        Do("wait 0.9");
        Assert.Equal("Menu", Engine.scene);
        Do("wait 0.1");
        Assert.Equal("GamePlay", Engine.scene);
    }

    [Theory]
    [InlineData("1000 590", 1, "lod")]
    [InlineData("640 590;640 590;1000 590", 3, "loading")]
    [InlineData("640 590;640 590", 4, "loading")]
    [InlineData("640 590;1000 590", 5, "loading")]
    [InlineData("640 590", 6, "loading")]
    public void The_option_flags_pick_insan_cond_and_its_picture(string clicks, int insanCond, string picture)
    {
        Menu();
        foreach (var at in clicks.Split(';')) Do("click " + at);
        Do("click 400 700", "wait 0.02");
        Assert.Equal(insanCond, PlayerPrefs.GetInt("insan_cond"));
        Assert.Equal("texture " + picture + " (0, 0, 1280, 800)", Engine.drawn[0]);
    }

    [Fact]
    public void More_apps_opens_the_developer_page()
    {
        Menu();
        Do("click 800 700");
        Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Engine.log.Last());
    }

    [Fact]
    public void Escape_opens_the_quit_dialog_and_Yes_quits()
    {
        Menu();
        Do("key Escape");
        Assert.Contains("texture exit (30, 20, 1000, 490)", Engine.drawn);
        Assert.DoesNotContain("button play (280, 674, 389, 128)", Engine.drawn);
        Do("click 500 290");
        Assert.Equal((1, true), (PlayerPrefs.GetInt("cond"), Engine.quit));
    }

    [Fact]
    public void No_in_the_quit_dialog_brings_the_menu_back()
    {
        Menu();
        Do("key Escape", "click 500 430", "wait 0.02");
        Assert.Contains("button play (280, 674, 389, 128)", Engine.drawn);
        Assert.DoesNotContain("texture exit (30, 20, 1000, 490)", Engine.drawn);
    }

    [Fact]
    public void A_click_at_1920x1200_lands_on_the_same_place_of_the_1280x800_layout()
    {
        Menu();
        // Scaled by 1920/1280 = 1.5, the click at 1035, 1020 maps to 690, 680 of the 1280x800
        // layout.
        Do("screen 1920 1200", "click 1035 1020");
        Assert.StartsWith("OpenURL", Engine.log.Last());
        // GamePlay calls Begin, which puts the screen back to 1280x800, so the size is set again;
        // 690, 750 maps to 460, 500.
        GamePlay(2);
        Do("screen 1920 1200", "key Escape", "click 690 750");
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void Escape_pauses_a_gyro_game_and_Resume_goes_on(int insanCond)
    {
        GamePlay(insanCond);
        Do("key Escape");
        Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
        Assert.Equal("SendMessage gyro_disable to player: no receiver", Engine.log.Last());
        // The pause picture is centred: (1280 - 500) / 2 = 390 and (800 - 300) / 2 = 250, where
        // 500 by 300 is the size Fill gave the player's textures.
        Assert.Equal("texture gp_tex (390, 250, 500, 300)", Engine.drawn[0]);
        Do("click 600 550");
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
        Assert.Equal("SendMessage gyro_enable to player: no receiver", Engine.log.Last());
    }

    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    public void Escape_pauses_a_game_without_gyro_and_Menu_leaves_it(int insanCond)
    {
        GamePlay(insanCond);
        Do("key Escape");
        Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
        Assert.Equal("SendMessage Disable_Rot to player: no receiver", Engine.log.Last());
        Do("click 600 400");
        // The LoadLevel request is carried out at the end of the click's own frame, so the scene
        // is already Menu.
        Assert.Equal(new[] { "SendMessage Enable_Rot to player: no receiver", "LoadLevel Menu" }, Engine.log.TakeLast(2));
        Assert.Equal((1f, false, "Menu"), (Time.timeScale, AudioListener.pause, Engine.scene));
    }

    [Fact]
    public void The_driver_turns_for_half_a_second_of_game_time()
    {
        GamePlay(2);
        // wait 0.4 rounds 25.6 to 26 frames, 0.41 s, so the turn is still on. Adding 10 frames
        // (9.6) gives 36/64 ≈ 0.56 s, past half a second.
        Do("send driver Right_Turn", "wait 0.4");
        Assert.Equal(2, Turn);
        Do("wait 0.15");
        Assert.Equal(0, Turn);
        Do("send driver Left_Turn", "wait 0.02");
        Assert.Equal(1, Turn);
    }

    [Fact]
    public void Game_time_stands_still_while_paused_and_Escape_resumes()
    {
        GamePlay(2);
        // Step takes deltaTime before any script runs, so Escape's frame still adds 1/64 s; the 64
        // frames of wait 1 then add none, and neither does the resuming frame.
        Do("send driver Right_Turn", "key Escape", "wait 1");
        Assert.Equal(2, Turn);
        Do("key Escape");
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
        Assert.Equal("SendMessage gyro_enable to player: no receiver", Engine.log.Last());
        // 38 frames (38.4) add 0.59 s, bringing the turn's game time to 39/64 ≈ 0.61 s.
        Do("wait 0.6");
        Assert.Equal(0, Turn);
    }

    [Fact]
    public void A_Player_collider_sends_Downward_to_the_pickup()
    {
        GamePlay(2);
        // enter creates an object named and tagged Player with a Collider, then calls
        // OnTriggerEnter on each component of pickup_trigger.
        Do("enter pickup_trigger Player");
        Assert.Equal("SendMessage Downward to pickup: no receiver", Engine.log.Last());
    }

    [Fact]
    public void A_Play_collider_plays_the_hot_sound_and_tells_arr_s_first_child()
    {
        GamePlay(3);
        // The frame first runs Start, which sets arr for insan_cond 3: Build points arr at
        // double_gyro_insan, yet the log names single_gyro_insan's child.
        Do("wait 0.02", "enter hot_trigger Play");
        Assert.Equal(new[] { "Play sou on hot_trigger", "SendMessage Trigg_Hot to single_gyro_insan_child: no receiver" },
            Engine.log.TakeLast(2));
    }

    [Fact]
    public void Triggers_ignore_other_tags()
    {
        GamePlay(2);
        // One frame first runs every Start, so only the two entries below could change the count.
        Do("wait 0.02");
        var logged = Engine.log.Count;
        Do("enter pickup_trigger Play", "enter hot_trigger Player");
        Assert.Equal(logged, Engine.log.Count);
    }

    [Theory]
    [InlineData(1, "double_gyro_insan")]
    [InlineData(5, "single_withoutgyro_insan")]
    [InlineData(4, "set")]
    public void The_hot_sound_trigger_picks_arr_by_insan_cond(int insanCond, string arr)
    {
        GamePlay(insanCond);
        var trigger = GameObject.Find("hot_trigger").GetComponent<Hot_Sound_Trigg>();
        // arr is replaced before the first frame, so Start finds it set to "set"; for insan_cond 4
        // the data expect it to stay that way.
        trigger.arr = new GameObject("set");
        Engine.Step();
        Assert.Equal(arr, trigger.arr.name);
    }
}
