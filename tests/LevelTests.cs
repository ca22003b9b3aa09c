/*
 * These tests load a level by name, act on it by sending messages to named objects, calling
 * methods, simulating touches at screen points and advancing time with Wait or Frames. They then
 * check velocities, positions, animator flags, UI texts, PlayerPrefs, Time.timeScale and captured
 * console output. Physics2D moves nothing and reports no contacts by itself, so each hit is
 * delivered by hand through Send with Collider or Contact. Every test loads its level first, so
 * objects and most state come fresh from the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// Both are properties, so each use finds the object again, even after a restart or scene load.
    /// </summary>
    static Rigidbody2D Body => Get<Rigidbody2D>("Player");
    static Transform Player => Find("Player").transform;

    [Fact]
    public void buttons_move_jump_once_and_fire_a_light()
    {
        Load("1");
        Send("Player", "StartMoving", 1f);
        // A push of 1 gives a horizontal velocity of 20.
        Assert.Equal(20, Body.velocity.x);
        Get<CharacterControl>("Player").Jump();
        Assert.Equal(5, Body.velocity.y);
        Send("Player", "Fire");
        Assert.Equal(60, Get<Rigidbody2D>("Fireball(Clone)").velocity.x);
        // The level starts with 2 lights, as the sun test shows (2 + 1 gives ": 3"), so one shot
        // leaves ": 1".
        Assert.Equal(": 1", Text("Score"));
    }

    [Fact]
    public void Fire_goes_the_way_the_player_faces_and_never_spends_the_last_light()
    {
        Load("1");
        Send("Player", "StartMoving", -1f);
        Send("Player", "Fire");
        GameObject fireball = Find("Fireball(Clone)");
        Assert.Equal(-60, fireball.GetComponent<Rigidbody2D>().velocity.x);
        // The check compares rotated right vectors, not the quaternions, so it goes through
        // Vector3 equality and its 1e-5 tolerance.
        Assert.Equal(Quaternion.Euler(0, 0, 180) * Vector3.right, fireball.transform.rotation * Vector3.right);
        Object.Destroy(fireball);
        // After one shot only 1 light is left, so this Fire makes no fireball and the count stays
        // at 1.
        Send("Player", "Fire");
        Assert.Null(Find("Fireball(Clone)"));
        Assert.Equal(": 1", Text("Score"));
    }

    [Fact]
    public void A_wall_stops_the_push_toward_it_and_no_ground_means_no_jump()
    {
        Load("1");
        // At this spot a push to the left is cancelled, a push to the right still gives 20, and
        // Jump leaves the vertical velocity at 0.
        Player.position = new Vector3(-6.95f, 2, 0);
        Send("Player", "StartMoving", -1f);
        Assert.Equal(0, Body.velocity.x);
        Send("Player", "StartMoving", 1f);
        Assert.Equal(20, Body.velocity.x);
        Get<CharacterControl>("Player").Jump();
        Assert.Equal(0, Body.velocity.y);
    }

    [Fact]
    public void light_count_follows_damage_and_death_comes_below_zero()
    {
        Load("1");
        LightcountScript lights = Get<LightcountScript>("Player");
        // 2 - 2 gives 0, which is not below zero, so die stays false; the next -1 sets die, and
        // the label still reads ": 0".
        lights.updateLightCount(-2);
        Assert.Equal(": 0", Text("Score"));
        Assert.False(Anim.GetBool("die"));
        lights.updateLightCount(-1);
        Assert.True(Anim.GetBool("die"));
        Assert.Equal(": 0", Text("Score"));

        // Output captures what the call prints, so the ad line can be checked.
        string log = Output(() => Send("Player", "triggerDeath"));
        Assert.Contains("Ad: interstitial shown", log);
        Assert.NotNull(Find("Canvas/DeathMenu(Clone)"));
        Assert.Equal(0, lights.getLightCount());
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void a_sun_gives_a_light_and_is_gone()
    {
        Load("1");
        Send("Player", "OnTriggerEnter2D", Collider("Sun"));
        Assert.Equal(": 3", Text("Score"));
        // Afterwards the sun's x position is checked to be 4.
        Assert.Equal(4, Find("Sun").transform.position.x);
        Assert.Equal(1, LightcountScript.instance.getCollectedLightCount());
    }

    [Fact]
    public void touch_buttons_run_jump_and_fire_a_fireball_that_flies_50_units()
    {
        Load("1");
        Touch(700, 60, TouchPhase.Stationary);
        // The background test below uses the same touch and expects the camera at the same 0.35.
        Assert.Equal(0.25f + 0.1f, Player.position.x, 4);
        Assert.Equal("sagPressed", Get<SpriteRenderer>("Sag").sprite.name);
        Assert.True(Anim.GetBool("isRunningRight"));

        Touch(1000, 60, TouchPhase.Began);
        // A jump from the touch button gives 28, not the 5 that Jump() gives.
        Assert.Equal(28, Body.velocity.y);
        Assert.True(Anim.GetBool("isJumpSag"));

        Touch(1180, 60, TouchPhase.Began);
        Transform fireball = Find("Fireball(Clone)").transform;
        float start = fireball.position.x;
        Wait(0.9f);
        // 45 units in 0.9 s is about 50 units per second, and the fireball is gone by 1.1 s.
        Assert.InRange(fireball.position.x, start + 44.9f, start + 45);
        Wait(0.2f);
        Assert.Null(Find("Fireball(Clone)"));
    }

    [Fact]
    public void a_held_touch_moves_toward_its_half_and_an_upward_swipe_jumps()
    {
        Load("1");
        Touch(200, 600, TouchPhase.Stationary);
        // A held touch at x 200 moves the player left by 0.1, and an upward swipe of 40 pixels
        // gives a jump of 10.
        Assert.Equal(-0.1f, Player.position.x, 4);
        Touch(640, 600, TouchPhase.Began);
        Touch(640, 640, TouchPhase.Moved);
        Assert.Equal(10, Body.velocity.y);

        Body.velocity = Vector2.zero;
        // At a height of 3 the same swipe gives no jump.
        Player.position = new Vector3(0, 3, 0);
        Touch(640, 600, TouchPhase.Began);
        Touch(640, 640, TouchPhase.Moved);
        Assert.Equal(0, Body.velocity.y);
    }

    [Fact]
    public void damage_costs_light_flashes_and_is_ignored_for_three_seconds()
    {
        Load("1");
        PlayerDamaged player = Get<PlayerDamaged>("Player");
        player.damaged(1);
        Frames(1);
        Assert.Equal(": 1", Text("Score"));
        // While the player is damaged, layers 9 and 11 ignore each other and the art colour is no
        // longer white.
        Assert.True(Physics2D.GetIgnoreLayerCollision(9, 11));
        Assert.NotEqual(Color.white, Get<SpriteRenderer>("art").color);
        // A second hit within 3 s costs nothing; after 3.1 s in total the layers collide again,
        // the colour is white and the next hit takes 1 to 0.
        player.damaged(1);
        Wait(2.9f);
        Assert.Equal(": 1", Text("Score"));
        Wait(0.2f);
        Assert.False(Physics2D.GetIgnoreLayerCollision(9, 11));
        Assert.Equal(Color.white, Get<SpriteRenderer>("art").color);
        player.damaged(1);
        Assert.Equal(": 0", Text("Score"));
    }

    [Fact]
    public void enemies_patrol_hurt_the_player_and_die_to_fire()
    {
        Load("1");
        float x = Find("Monster").transform.position.x;
        Wait(0.5f);
        Assert.True(Find("Monster").transform.position.x < x);
        Wait(1f);
        // A 180° turn about Y is Axis(0, 1, 0, 180), whose y is sin 90° = 1, so y * 180 = 180,
        // checked to 0 decimals.
        Assert.Equal(180, Find("Monster").transform.rotation.y * 180, 0);
        float turned = Find("Monster").transform.position.x;
        Wait(0.5f);
        Assert.True(Find("Monster").transform.position.x > turned);

        // Touching the monster costs the player one light, from 2 to 1.
        Send("Monster", "OnCollisionEnter2D", Contact("Player"));
        Assert.Equal(": 1", Text("Score"));
        foreach (string monster in new[] { "Monster_1", "Monster_2", "Monster_3", "Monster_4" })
        {
            // Each monster gets its own fireball, made from the player's FireObject; the fireball
            // is destroyed on the hit, and the monster is gone 0.5 s later.
            GameObject fireball = Object.Instantiate(Get<CharacterControl>("Player").FireObject, new Vector3(), Quaternion.identity);
            Send(monster, "OnTriggerEnter2D", fireball.GetComponent<Collider2D>());
            Assert.True(Get<Animator>(monster).GetBool("isDying"));
            Assert.False(fireball);
            Wait(0.5f);
            Assert.Null(Find(monster));
        }
    }

    [Fact]
    public void A_patrolling_monster_turns_at_its_distance()
    {
        Load("1");
        Transform monster = Find("Monster_1").transform;
        float least = 0, most = -9;
        // The i++, Frames(1) step advances one frame per pass, so the extremes are sampled over
        // 150 frames.
        for (int i = 0; i < 150; i++, Frames(1))
        {
            least = System.Math.Min(least, monster.position.x);
            most = System.Math.Max(most, monster.position.x);
        }
        Assert.InRange(least, -3, -2.9f);
        Assert.InRange(most, 0.9f, 1);
    }

    [Fact]
    public void hazards_cost_light_and_remove_themselves()
    {
        Load("1");
        Send("CannonBall", "OnTriggerEnter2D", Collider("Player"));
        Assert.Null(Find("CannonBall"));
        Assert.Equal(": 1", Text("Score"));

        Wait(2.3f);
        // The drop spawned during the 2.3 s wait is removed when it touches ground, and that sets
        // fireLava.
        Send("Damla(Clone)", "OnCollisionEnter2D", Contact("Ground"));
        Assert.Null(Find("Damla(Clone)"));
        Assert.True(Get<Animator>("LavDenizi").GetBool("fireLava"));
        Transform lava = Find("Lava(Clone)").transform;
        Send("Lava(Clone)", "OnTriggerEnter2D", Collider("Player"));
        Assert.Equal(": 0", Text("Score"));
        float top = -3;
        // Sampling stops once the lava is destroyed or after 20 frames; its highest point is -1.
        for (int i = 0; i < 20 && lava; i++, Frames(1)) top = System.Math.Max(top, lava.position.y);
        Assert.Equal(-1, top, 3);
        Assert.False(lava);

        Assert.Equal(2, Get<Animator>("Giyotin").speed);
        Send("Rock", "OnCollisionEnter2D", Contact("TasDurdur"));
        Assert.True(Get<Animator>("Rock").GetBool("Cracked"));
        Wait(0.5f);
        Assert.Null(Find("RockHolder"));

        Send("FallingPlatform", "OnCollisionEnter2D", Contact("Player"));
        Wait(1f);
        // One second after the player lands on it, the platform's X position and rotation are
        // frozen.
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, Get<Rigidbody2D>("FallingPlatform").constraints);
        Send("FallingPlatform", "OnCollisionEnter2D", Contact("Sun"));
        Assert.Null(Find("FallingPlatform"));
    }

    [Fact]
    public void A_rolling_rock_empties_the_light_and_a_fireball_stops_on_ground()
    {
        Load("1");
        Send("Player", "Fire");
        // A fireball survives hitting a sun and is removed by ground.
        Send("Fireball(Clone)", "OnTriggerEnter2D", Collider("Sun"));
        Assert.NotNull(Find("Fireball(Clone)"));
        Send("Fireball(Clone)", "OnTriggerEnter2D", Collider("Ground"));
        Assert.Null(Find("Fireball(Clone)"));

        float x = Find("Rock").transform.position.x;
        Wait(1);
        // The rock rolls 1 unit in 1 s.
        Assert.Equal(x + 1, Find("Rock").transform.position.x, 3);
        Send("Rock", "OnCollisionEnter2D", Contact("Player"));
        Assert.True(Anim.GetBool("die"));
    }

    [Fact]
    public void a_moving_platform_carries_the_player_and_turns_at_its_distance()
    {
        Load("1");
        Transform platform = Find("MovingPlatform").transform;
        float carried = Player.position.x - platform.position.x;
        Send("MovingPlatform", "OnTriggerEnter2D", Collider("Player"));
        Wait(0.56f);
        Assert.Equal(-3, platform.position.x, 2);
        // The player keeps the same offset from the platform while riding, so it moves with the
        // platform.
        Assert.Equal(carried, Player.position.x - platform.position.x, 3);
        Wait(0.2f);
        // After 0.56 s the platform is at -3; 0.2 s later it is near -4, where it turns.
        Assert.InRange(platform.position.x, -4.1f, -3.9f);
        Send("MovingPlatform", "OnCollisionExit2D", Contact("Player"));
        Assert.Null(Player.parent);
    }

    [Fact]
    public void A_bubi_platform_moves_only_while_ridden_and_goes_back_when_left()
    {
        Load("1");
        Wait(0.5f);
        // A BubiPlatform that nobody rides stays at height 0.
        Assert.Equal(0, Find("BubiPlatform").transform.position.y);
        Send("BubiPlatform", "OnTriggerEnter2D", Collider("Player"));
        Wait(0.5f);
        Assert.True(Find("BubiPlatform").transform.position.y > 0.9f);
        Send("BubiPlatform", "OnCollisionExit2D", Contact("Player"));
        Wait(1f);
        Assert.Equal(0, Find("BubiPlatform").transform.position.y, 3);
    }

    [Fact]
    public void the_portal_locks_the_player_and_shows_three_stars_and_saves_progress()
    {
        Load("1");
        Send("Player", "OnTriggerEnter2D", Collider("Sun"));
        Send("Player", "OnTriggerEnter2D", Collider("Sun"));
        Send("FinishPortal", "OnTriggerEnter2D", Collider("Player"));
        // ?? moves on to the next lookup when Find returns null, so this passes only if none of
        // the four buttons is found.
        Assert.Null(Find("Left") ?? Find("Right") ?? Find("Jump") ?? Find("Fire"));
        Assert.True(Get<CharacterControl>("Player").isGameFinished);
        Assert.True(Anim.GetBool("isLevelFinished"));
        Wait(1);
        Assert.NotNull(Find("Canvas/levelFinishScreen"));
        // Two suns and a 0 s finish give three stars, save 3 under Level_1 and move the saved
        // level to 2.
        Assert.Equal("yellowStar", Get<Image>("Star_3").overrideSprite.name);
        Assert.Equal("0 secs", Text("ElapsedTimeText"));
        Assert.Equal("2", Text("LightsCollectedText"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level_1"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 39, 2, "39 secs")]
    [InlineData(0, 9, 1, "9 secs")]
    [InlineData(1, 64, 1, "64 secs")]
    [InlineData(0, 64, 0, "64 secs")]
    public void Finish_stars_need_both_limits_and_failing_both_shows_the_fail_screen(int suns, float seconds, int stars, string time)
    {
        Load("5", level: 9);
        for (int i = 0; i < suns; i++) Send("Player", "OnTriggerEnter2D", Collider("Sun"));
        // The wait is 0.02 s shorter for each sun, e.g. 39 - 0.02 = 38.98 for the first row, and
        // the label still shows the whole second.
        Wait(seconds - 0.02f * suns);
        Send("FinishPortal", "OnTriggerEnter2D", Collider("Player"));
        Wait(1);
        Assert.Equal(time, Text("ElapsedTimeText"));
        Assert.Equal(stars, PlayerPrefs.GetInt("Level_5"));
        Assert.Equal(stars == 0, Find("Canvas/LevelFailScreen(Clone)") != null);
        // The saved level is 9 before level 5 ends and is still 9 after it.
        Assert.Equal(9, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void pause_once_restart_and_main_menu_hide_the_banner()
    {
        Load("1");
        Send("Buttons", "pauseGame");
        // A second pauseGame adds no second pause screen.
        Send("Buttons", "pauseGame");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("PauseScreen"));
        Assert.Null(Find("PauseScreen(Clone)"));

        Send("Player", "OnTriggerEnter2D", Collider("Sun"));
        Assert.Contains("Ad: banner hidden", Output(() => Send("Buttons", "RestartLevel")));
        Assert.Equal("1", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseScreen"));
        // The sun taken before the restart does not carry over, so the count is back to ": 2".
        Assert.Equal(": 2", Text("Score"));

        Assert.Contains("Ad: banner hidden", Output(() => Send("Buttons", "goMainMenu")));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("1", "2")]
    [InlineData("10", "MainMenu")]
    [InlineData("20", "MainMenu")]
    [InlineData("30", "MainMenu")]
    [InlineData("40", "FinalScene")]
    public void goNextLevel_goes_on_closes_a_world_at_the_menu_and_ends_at_the_final_scene(string level, string next)
    {
        Load(level);
        // Time is stopped first, so the check shows that goNextLevel sets timeScale back to 1.
        Time.timeScale = 0;
        Assert.Contains("Ad: banner hidden", Output(() => Send("Buttons", "goNextLevel")));
        Assert.Equal(next, Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void the_coin_label_draws_the_count_on_a_scaled_layout()
    {
        Load("1");
        CoinSystemScript.coins = 7;
        Frames(1);
        Assert.Contains("7", GUI.labels);
        Assert.Equal(new Vector3(1, 1, 1), GUI.matrix.lossyScale);
        // coins is static and outlives this test, so it is reset to 0.
        CoinSystemScript.coins = 0;
    }

    [Fact]
    public void backgrounds_follow_the_camera_by_their_depth()
    {
        Load("1");
        Touch(700, 60, TouchPhase.Stationary);
        Assert.Equal(0.35f, Find("Main Camera").transform.position.x, 4);
        Frames(1);
        float near = Find("Background_1").transform.position.x, far = Find("Background_2").transform.position.x;
        // One frame after the camera reaches 0.35, Background_1 is at 0.35 * 0.02 = 0.007 and
        // Background_2 at twice that, 0.014. After 5 s they reach 0.35 and 0.7.
        Assert.Equal(0.35f * 0.02f, near, 4);
        Assert.Equal(2 * near, far, 4);
        Wait(5);
        Assert.Equal(0.35f, Find("Background_1").transform.position.x, 2);
        Assert.Equal(0.7f, Find("Background_2").transform.position.x, 2);
    }

    [Fact]
    public void animator_values_and_sounds_follow_the_player()
    {
        Load("1");
        AudioSource audio = Get<AudioSource>("Player");
        Send("Player", "StartMoving", -1f);
        // Moving left flips localScale.x to -1 and sets Speed to -1.
        Assert.Equal(-1, Player.localScale.x);
        Assert.Equal(-1, Anim.GetFloat("Speed"));
        Send("Player", "playWalkingSound");
        Assert.Equal("walking", audio.clip.name);
        Send("Player", "playIdleSound");
        Wait(1);
        // One second after the idle sound, no clip is set.
        Assert.Null(audio.clip);
        Send("Player", "Jump");
        Assert.Equal("jumping", audio.clip.name);
        Send("Player", "Fire");
        Assert.True(Anim.GetBool("fire") && audio.clip.name == "firing" && audio.isPlaying);
        Send("Player", "firingAnimEnded");
        // firingAnimEnded clears the fire flag that Fire set.
        Assert.False(Anim.GetBool("fire"));
    }
}
