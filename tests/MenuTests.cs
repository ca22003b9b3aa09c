/*
 * These tests drive the main menu through the Play helpers, checking the title, the stage menu,
 * each world's level menu, the video offer, touch input and the menu scene's own effects. Each
 * test loads a scene with seeded progress, then sends button messages or touches and checks
 * images, texts, animator values or the loaded scene. Messages must follow the menu's order:
 * StartNewGame first, then a stage, then a level or a cancel. Every Send or Touch runs one frame,
 * so each check sees the state after that frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void StartNewGame_opens_the_stage_menu_and_QuitGame_quits()
    {
        Load("MainMenu");
        Send("Buttons", "StartNewGame");
        // StartNewGame hides the title's Start and Quit images and the game name sprite.
        Assert.False(Shown("Start") || Shown("Quit") || Get<SpriteRenderer>("GameName").enabled);
        Assert.NotNull(Find("Canvas/StageSelectMenu"));
        // The player's animator turns to face the screen and its Speed drops to 0.
        Assert.True(Anim.GetBool("turnFaceToScreen"));
        Assert.Equal(0, Anim.GetFloat("Speed"));

        bool quit = false;
        // The quitting event is the only sign the test can read that QuitGame ran.
        Application.quitting += () => quit = true;
        Send("Buttons", "QuitGame");
        Assert.True(quit);
    }

    [Fact]
    public void stage_menu_sums_the_stars_and_opens_the_reached_world()
    {
        // Load fills Level_1 to Level_10 with 2 stars each, which is 20; Level_40 adds 1 and
        // addedStarCount adds 3, so the shown count is 24.
        Load("MainMenu", level: 11, starsPerLevel: 2);
        PlayerPrefs.SetInt("Level_40", 1);
        PlayerPrefs.SetInt("addedStarCount", 3);
        Send("Buttons", "StartNewGame");
        Assert.Equal(":24", Text("StageSelectMenu/StarCount"));
        // Level 11 reaches Void, and 24 stars still leave Void's star requirement shown.
        Assert.True(Shown("Void/OpenLock") && !Shown("Void/Passed") && Shown("Void/Star"));
        Assert.True(Get<Text>("Void/RequiredStar").enabled);
        Assert.True(Shown("Night/Locked") && Shown("Pain/Locked") && !Shown("Void/Locked"));
        Assert.True(Shown("Forest/Passed") && !Shown("Forest/OpenLock"));
    }

    /// <summary>
    /// Stars are (level - 1) times stars per level: Night shows its requirement at 40 stars but not
    /// at 60, while Pain still shows it at 60.
    /// </summary>
    [Theory]
    [InlineData(1, 0, "Forest", false)]
    [InlineData(11, 3, "Void", false)]
    [InlineData(21, 2, "Night", true)]
    [InlineData(21, 3, "Night", false)]
    [InlineData(31, 2, "Pain", true)]
    public void Stage_menu_shows_the_star_requirement_only_on_a_worlds_first_level_under_its_threshold(int level, int stars, string world, bool required)
    {
        Load("MainMenu", level, stars);
        Send("Buttons", "StartNewGame");
        Assert.True(Shown(world + "/OpenLock") && !Shown(world + "/Passed") && !Shown(world + "/Locked"));
        Assert.Equal(required, Shown(world + "/Star"));
        Assert.Equal(required, Get<Text>(world + "/StaticRequiredText").enabled);
        // The open lock sits right of its origin only while the star requirement is shown.
        Assert.Equal(required, Get<RectTransform>(world + "/OpenLock").anchoredPosition.x > 0);
    }

    [Fact]
    public void Stage_menu_past_level_40_leaves_every_world_as_the_prefab_shows_it()
    {
        // Load seeds at most 40 levels, so 40 times 3 gives 120.
        Load("MainMenu", 41, 3);
        Send("Buttons", "StartNewGame");
        Assert.Equal(":120", Text("StageSelectMenu/StarCount"));
        foreach (string world in new[] { "Forest", "Void", "Night", "Pain" })
        {
            Assert.True(Shown(world + "/Passed") && !Shown(world + "/OpenLock") && !Shown(world + "/Locked"));
        }
    }

    [Fact]
    public void stage_choice_opens_the_level_menu_and_cancel_goes_back_to_the_title()
    {
        Load("MainMenu");
        Send("Buttons", "StartNewGame");
        Send("Buttons", "StageSelectForest");
        // Choosing a world removes the stage menu and opens that world's level menu.
        Assert.Null(Find("StageSelectMenu"));
        Assert.NotNull(Find("Canvas/ForestLevelSelectMenu"));

        // The first cancel returns to the stage menu and the second to the title.
        Send("Buttons", "LevelSelectCancel");
        Send("Buttons", "StageSelectCancel");
        Assert.Null(Find("StageSelectMenu"));
        Assert.True(Shown("Start") && Get<Button>("Quit").enabled && Get<SpriteRenderer>("GameName").enabled);
        Assert.False(Anim.GetBool("turnFaceToScreen"));
        Assert.Equal(1, Anim.GetFloat("Speed"));
    }

    /// <summary>
    /// Level 1 leaves Void locked, so the stage menu stays; at level 11, 0 stars keeps the
    /// requirement and opens the video offer, while 30 stars opens Void's level menu.
    /// </summary>
    [Theory]
    [InlineData(1, 0, "StageSelectMenu")]
    [InlineData(11, 0, "WatchVideoOffer")]
    [InlineData(11, 3, "VoidLevelSelectMenu")]
    public void A_locked_world_does_nothing_and_one_with_its_star_shown_offers_the_video(int level, int stars, string opened)
    {
        Load("MainMenu", level, stars);
        Send("Buttons", "StartNewGame");
        Send("Buttons", "StageSelectVoid");
        // The newest menu is read as the canvas's third child.
        Assert.Equal(opened, Find("Canvas").transform.GetChild(2).name);
    }

    /// <summary>
    /// Level button 3 loads scene 3 plus the world's offset of 0, 10, 20 or 30.
    /// </summary>
    [Theory]
    [InlineData("StageSelectForest", "3")]
    [InlineData("StageSelectVoid", "13")]
    [InlineData("StageSelectNight", "23")]
    [InlineData("StageSelectPain", "33")]
    public void level_choice_loads_the_level_with_its_worlds_offset(string world, string scene)
    {
        Load("MainMenu", 31, 3);
        Send("Buttons", "StartNewGame");
        Send("Buttons", world);
        // Time scale is zeroed first, so the check below shows that loading a level sets it back
        // to 1.
        Time.timeScale = 0;
        Send("Buttons", "LevelSelectButtons", "3");
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void A_level_without_its_Passed_mark_does_not_load()
    {
        Load("MainMenu");
        Send("Buttons", "StartNewGame");
        Send("Buttons", "StageSelectForest");
        // With its Passed image off, level 3 counts as not reached and the scene stays.
        Get<Image>("3/Passed").enabled = false;
        Send("Buttons", "LevelSelectButtons", "3");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void watchVideo_says_when_no_video_is_ready_and_cancel_goes_back()
    {
        Load("MainMenu", 11);
        Send("Buttons", "StartNewGame");
        Send("Buttons", "StageSelectVoid");
        // No video is ready here, so the offer reports it.
        Send("Buttons", "watchVideo");
        Assert.Equal("Video is not ready. Try again later.", Text("OfferText"));
        Send("Buttons", "WatchVideoOfferCancel");
        Assert.Null(Find("WatchVideoOffer"));
        Assert.NotNull(Find("Canvas/StageSelectMenu"));
    }

    [Fact]
    public void touch_menu_opens_the_forest_marks_three_levels_and_loads_a_touched_level()
    {
        Load("MainMenu");
        Send("Buttons", "StartNewGame");
        // This touch lands on Forest; one more frame lets the level menu set its marks.
        Touch(330, 367, TouchPhase.Began);
        Frames(1);
        Transform menu = Find("ForestLevelSelectMenu").transform;
        Assert.Null(Find("StageSelectMenu"));
        Assert.True(menu.GetChild(2).GetComponent<SpriteRenderer>().enabled);
        Assert.False(menu.GetChild(12).GetComponent<SpriteRenderer>().enabled);
        Assert.False(menu.GetChild(3).GetComponent<SpriteRenderer>().enabled);
        // This touch hits level 3's button, which loads scene 3.
        Touch(800, 591, TouchPhase.Began);
        Assert.Equal("3", Application.loadedLevelName);
    }

    [Fact]
    public void Touch_cancels_go_back_a_menu_and_to_the_title()
    {
        Load("MainMenu");
        Send("Buttons", "StartNewGame");
        Touch(330, 367, TouchPhase.Began);
        // The same point cancels the level menu, and then the stage menu.
        Touch(1160, 231, TouchPhase.Began);
        Assert.Null(Find("ForestLevelSelectMenu"));
        Touch(1160, 231, TouchPhase.Began);
        Assert.Null(Find("StageSelectMenu"));
        Assert.True(Shown("Start") && Shown("Quit"));
        Assert.Equal(1, Anim.GetFloat("Speed"));
    }

    [Fact]
    public void menu_player_runs_the_light_pulses_the_intro_plays_once_and_GUI_Cam_stays()
    {
        // Clearing the static flag lets the intro play on the first load only; Output captures
        // what the intro logs.
        Intro.isPlayedBefore = false;
        string log = Output(() => Load("MainMenu"));
        Assert.Contains("intro.mp4", log);
        Assert.DoesNotContain("intro.mp4", Output(() => Load("MainMenu")));

        float x = Find("Player").transform.position.x;
        Light light = Get<Light>("MenuLight");
        // 0.9 seconds is 45 frames, after which the light is at 8.
        Wait(0.9f);
        Assert.Equal(8, light.intensity);
        float least = 8;
        // Over 80 frames the light dips to about 3, then rises again.
        for (int i = 0; i < 80; i++, Frames(1)) least = System.Math.Min(least, light.intensity);
        Assert.InRange(least, 2.9f, 3.01f);
        Assert.True(light.intensity > least);
        Assert.True(Find("Player").transform.position.x > x);

        Load("1");
        // GUI_Cam must still be found after level scene 1 loads.
        Assert.NotNull(Find("GUI_Cam"));
    }
}
