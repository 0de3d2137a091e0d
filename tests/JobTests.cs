/*
 * Drives the game through Play's Launch and Do, which feed text commands to Program and return
 * what it printed, then checks that text with substring and regex assertions. Launch starts a
 * fresh run and Do continues the same one, so state that reaches a later Launch in one test came
 * through the prefs file, such as the high score, the title flag and the game-over count. Some
 * tests also use Find or reflection to put live objects into states the commands alone cannot
 * reach.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One test for each thing the player does, played through the start from the splash screen.
public class JobTests : Play
{
    /// <summary>
    /// One whole game from the menu: start, press and release the shape, let it fall off, then go
    /// back to the menu. The waits let delays and scene changes pass, so repeating the array plays
    /// games back to back.
    /// </summary>
    static readonly string[] game = { "click spawn.SpawnStart", "down", "up", "fall", "wait 1", "click settings.BackToMenu", "wait 1" };

    [Fact]
    public void Splash_opens_main_after_its_time_or_at_a_tap_with_the_song_playing_on()
    {
        // After 3.2 seconds the splash is still up, and 0.2 seconds more reaches Main.
        Assert.Contains("scene: Splash", Launch("wait 3.2"));
        string main = Do("wait 0.2");
        Assert.Contains("scene: Main", main);
        Assert.Contains("song: on", main);
        // A tap reaches Main at once, with no wait.
        Assert.Contains("scene: Main", Launch("down", "up"));
    }

    [Fact]
    public void Title_is_the_first_launch_pair_then_random_pairs_with_tilted_letters()
    {
        Launch("wait 4", "click settings.BackToMenu");
        // This second launch, after a first run went back to the menu, still opens on the fixed
        // pair.
        Assert.Contains("title: Prefab7 Prefab17\n", Launch("wait 4"));
        // Twenty draws check both ends of each range, since InRange includes its bounds.
        for (int i = 0; i < 20; i++)
        {
            Match title = Regex.Match(Do("click settings.BackToMenu"), "title: Prefab(\\d+) Prefab(\\d+)\n");
            Assert.InRange(int.Parse(title.Groups[1].Value), 1, 8);
            Assert.InRange(int.Parse(title.Groups[2].Value), 10, 19);
        }
        randomtitle words = Find<randomtitle>();
        // A letter is tilted when its rotation is not identity, which for a unit quaternion shows
        // as w below 1; letters sit one level under each word of Title.
        Assert.Contains(words.Title.Cast<Transform>().SelectMany(word => word.Cast<Transform>()), letter => letter.localRotation.w < 1f);
        Assert.Contains(words.guiCanvas.Cast<Transform>(), child => child.localRotation.w < 1f);
        // DestroyWords leaves the title empty.
        Assert.Contains("title: \n", Do("click randomtitle.DestroyWords"));
    }

    [Fact]
    public void A_pressed_shape_brings_the_next_half_a_second_later_until_the_game_is_over()
    {
        // The regex accepts any of Shape1 to Shape7, held unrotated at the spawn point on layer 8.
        Assert.Matches("shape: Shape[1-7] at \\(0, 10, 0\\), angle 0, layer 8, held\n", Launch("wait 4", "click spawn.SpawnStart"));
        Do("click rotate.LeftRotation", "down", "wait 0.4");
        // 0.4 seconds after the press, the next shape has not come yet.
        Assert.Single(Engine.objects, o => o.CompareTag("Shape"));
        // At 0.55 seconds a new held shape appears under Spawn2.
        Assert.Matches("shape: Shape[1-7] at \\(0, 10, 0\\), angle 0, layer 8, held, under Spawn2\n", Do("wait 0.15"));
        // The rotation count is back at 0 for the new shape, although LeftRotation was clicked
        // before it came.
        Assert.Equal(0f, rotate.timesHit);
        Assert.Contains("fire: (0, 1, 2.5)", Do("click spawn.MoveFire"));
        Do("down", "up");
        // Once the game is over, waiting brings no new shape.
        Assert.DoesNotContain("shape:", Do("fall", "wait 1"));
    }

    [Fact]
    public void A_dragged_shape_follows_the_pointer_and_is_let_go_but_not_while_paused()
    {
        string dragged = Launch("wait 4", "click spawn.SpawnStart", "down", "drag 2 -3");
        // While dragged, the shape is on layer 9 and the rotate buttons are hidden until the
        // pointer goes up.
        Assert.Contains("at (2, -2, 0), angle 0, layer 9, held\n", dragged);
        Assert.Contains("rotate buttons: hidden", dragged);
        string dropped = Do("up");
        Assert.Contains("at (2, -2, 0), angle 0, layer 9, free\n", dropped);
        Assert.Contains("rotate buttons: shown", dropped);
        // While paused, down, drag and up leave the shape at the spawn point, still held on layer
        // 8.
        Assert.Contains("at (0, 10, 0), angle 0, layer 8, held\n", Launch("wait 4", "click spawn.SpawnStart", "click settings.OnPauseClick", "down", "drag 2 -3", "up"));
    }

    [Fact]
    public void The_shape_in_play_turns_a_quarter_each_press_but_not_once_dragged()
    {
        Assert.Contains("angle 90, layer 8", Launch("wait 4", "click spawn.SpawnStart", "click rotate.LeftRotation", "wait 1"));
        // Two right turns from 90 give -90; each wait lets the turns finish.
        Assert.Contains("angle -90, layer 8", Do("click rotate.RightRotation", "click rotate.RightRotation", "wait 1"));
        // After a drag puts the shape on layer 9, a left press no longer turns it.
        Assert.Contains("angle -90, layer 9", Do("down", "drag 0 0", "click rotate.LeftRotation", "wait 1"));
    }

    [Fact]
    public void A_landed_shape_scores_once_with_its_sounds_and_the_high_score_is_kept()
    {
        string landed = Launch("wait 4", "click spawn.SpawnStart", "down", "drag 0 0", "up", "land");
        // A landing plays the sizzle, then one of ten slaps, before the next scene line.
        Assert.Matches("\nsound: sizzle\nsound: slap([1-9]|10)\nscene", landed);
        Assert.Contains("score: 1 1", landed);
        // A second landing of the same shape plays no sound and adds no point.
        string again = Do("land", "wait 0.6");
        Assert.DoesNotContain("sound:", again);
        Assert.Contains("layer 10, free", again);
        Assert.Contains("score: 1 1, high score: 1 1\n", again);
        // A new launch resets the score, but the high score comes back from prefs.
        Assert.Contains("score: 0 0, high score: 1 1\n", Launch("wait 4"));
    }

    [Fact]
    public void A_shape_that_falls_off_ends_the_game()
    {
        // The wait lets the next shape come so that it can be pressed, and then it falls.
        Launch("wait 4", "click spawn.SpawnStart", "down", "up", "wait 0.6", "down");
        string over = Do("fall");
        Assert.DoesNotContain("shape:", over);
        Assert.Contains("score: (hidden) 0", over);
        Assert.Contains("rotate buttons: hidden", over);
        Assert.Contains("shown: game-over canvas, filter, sound bars\n", over);
        Assert.DoesNotContain("shape:", Do("wait 1"));
    }

    [Fact]
    public void An_interstitial_is_shown_at_every_third_game_over_counted_across_restarts()
    {
        // Two games in one run make three child-directed ad requests and show no interstitial.
        string two = Launch(new[] { "wait 4" }.Concat(game).Concat(game).ToArray());
        Assert.Equal(3, Regex.Matches(two, "ad request for YOUR_AD_UNIT_ID: child-directed").Count);
        Assert.DoesNotContain("interstitial shown", two);
        Assert.Contains("icons shown: 1 2 7 8", two);
        // A third game in a new run shows one, so the count survived the restart.
        Assert.Single(Regex.Matches(Launch(new[] { "wait 4" }.Concat(game).ToArray()), "interstitial shown"));
        // Three more games in the same run show exactly one.
        Assert.Single(Regex.Matches(Do(game.Concat(game).Concat(game).ToArray()), "interstitial shown"));
        // Two more games leave the count one short of the next third.
        Do(game.Concat(game).ToArray());
        // The third game over comes before the ad has loaded: the fourth shows it.
        typeof(gameover).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Find<gameover>(), new InterstitialAd("YOUR_AD_UNIT_ID"));
        Assert.Single(Regex.Matches(Do(game.Concat(game).ToArray()), "interstitial shown"));
    }

    [Fact]
    public void The_request_names_the_test_devices_when_testing()
    {
        Launch("wait 4");
        // With testing set, the request lists the test devices, unlike the child-directed requests
        // in ordinary play.
        Find<gameover>().testing = true;
        Assert.Contains("ad request for YOUR_AD_UNIT_ID: test devices SIMULATOR, YOUR_TEST_DEVICE_ID\n", Do("click gameover.RequestInterstitial"));
    }

    [Fact]
    public void Music_and_sound_toggles_grey_their_icons_silence_the_game_and_are_kept()
    {
        Assert.Contains("menu buttons: released", Launch("wait 4", "click settings.OnSettingsClick"));
        // Grey is RGB 100, and white is RGB 255 once the toggles are back on.
        string grey = "music icons: RGBA(100, 100, 100, 255) RGBA(100, 100, 100, 255), sound icons: RGBA(100, 100, 100, 255) RGBA(100, 100, 100, 255)";
        string off = Do("click settings.OnMusicClick", "click settings.OnSfxClick");
        Assert.EndsWith("shown: pause button\nmenu buttons: released, " + grey + "\nicons shown: 1 2 7 8\nsong: off\n", off);
        // With sounds off, neither a landing nor a button press plays anything.
        Assert.DoesNotContain("sound:", Do("click spawn.SpawnStart", "down", "up", "land", "click sfxtoggle.OnSfxClick"));
        // A new launch keeps both toggles off, so they were saved to prefs.
        Assert.EndsWith(grey + "\nicons shown: 1 2 7 8\nsong: off\n", Launch("wait 4"));
        string on = Do("click settings.OnMusicClick", "click settings.OnSfxClick");
        // Turning them back on whitens the icons, holds the menu buttons and shows the sound bars.
        Assert.Contains("shown: pause button, sound bars\nmenu buttons: held, music icons: RGBA(255, 255, 255, 255) RGBA(255, 255, 255, 255), sound icons: RGBA(255, 255, 255, 255)", on);
        Assert.EndsWith("song: on\n", on);
    }

    [Fact]
    public void Pause_stops_time_and_play_undoes_it()
    {
        string paused = Launch("wait 4", "click settings.OnPauseClick");
        // Pausing sets the time scale to 0 and hides the rotate buttons.
        Assert.Contains("time scale 0", paused);
        Assert.Contains("rotate buttons: hidden", paused);
        Assert.Contains("shown: pause canvas, filter, sound bars\n", paused);
        string played = Do("click settings.OnPlayClick");
        Assert.Contains("time scale 1", played);
        Assert.Contains("rotate buttons: shown", played);
        Assert.Contains("shown: pause button, sound bars\n", played);
    }

    [Fact]
    public void The_back_key_asks_to_exit_and_stay_goes_back_to_where_the_game_was()
    {
        // Escape stops time and shows the exit popup over the game.
        string popped = Launch("wait 4", "key Escape");
        Assert.Contains("time scale 0", popped);
        Assert.Contains("rotate buttons: hidden", popped);
        Assert.Contains("shown: exit popup, filter, sound bars\n", popped);
        Assert.Contains("time scale 1", Do("click settings.OnStayClick"));
        Assert.Contains("shown: exit popup, filter, sound bars\n", Do("click settings.OnPauseClick", "key Escape"));
        // Stay returns to the pause screen it came from, with time still stopped.
        string paused = Do("click settings.OnStayClick");
        Assert.Contains("time scale 0", paused);
        Assert.Contains("shown: pause canvas, filter, sound bars\n", paused);
        // After a game over, stay brings the game-over canvas back.
        Assert.Contains("shown: exit popup, filter, sound bars\n", Launch("wait 4", "click spawn.SpawnStart", "down", "up", "fall", "key Escape"));
        Assert.Contains("shown: game-over canvas, filter, sound bars\n", Do("click settings.OnStayClick"));
        // Command returns false here, as it does when the program ends on quit.
        Assert.False(Program.Command("click settings.OnExitClick"));
    }

    [Fact]
    public void Menu_credits_and_links_open_their_scenes_and_pages()
    {
        Assert.Contains("scene: Credits", Launch("wait 4", "click settings.OnCreditsClick"));
        Assert.Contains("scene: Main", Do("click settings.BackToMenu"));
        // The privacy and paid-version buttons each print the page they open.
        Assert.StartsWith("open url: https://bralafen.com/privacy/\n", Do("click settings.OnPrivClick"));
        Assert.StartsWith("open url: https://play.google.com/store/apps/details?id=com.BralaFen.ShapeStack&hl=en\n", Do("click settings.OnPaidClick"));
    }

    [Fact]
    public void A_button_press_slaps_once_unless_sounds_are_off()
    {
        Launch("wait 4");
        // A button press plays exactly one slap, at the very start of the output.
        Assert.Matches("^sound: slap([1-9]|10)\nscene", Do("click sfxtoggle.OnSfxClick"));
        // With sounds off, the same press plays nothing.
        Assert.DoesNotContain("sound:", Do("click settings.OnSfxClick", "click sfxtoggle.OnSfxClick"));
    }

    [Fact]
    public void Reset_puts_the_icons_back_and_makes_the_next_title_random()
    {
        Launch("wait 4");
        IconsTransformReset reset = Find<IconsTransformReset>();
        Vector3 start = reset.icons[0].transform.position;
        // The test moves the first icon, shows the third and hides the seventh, and the reset must
        // undo all three.
        reset.icons[0].transform.position = new Vector3(5f, 5f);
        reset.icons[2].SetActive(true);
        reset.icons[6].SetActive(false);
        Assert.Contains("icons shown: 1 2 7 8\n", Do("click IconsTransformReset.ResetTransforms"));
        Assert.Equal(start, reset.icons[0].transform.position);
        // The default of 1 makes reading 0 proof that the reset wrote the flag.
        Assert.Equal(0, PlayerPrefs.GetInt("og", 1));
    }

    [Fact]
    public void Quitting_marks_the_next_title_as_the_first_launch_one()
    {
        Launch("wait 4", "click settings.BackToMenu");
        Assert.False(Program.Command("quit"));
        // The default of 0 makes reading 1 proof that quitting wrote the flag.
        Assert.Equal(1, PlayerPrefs.GetInt("og", 0));
    }
}
