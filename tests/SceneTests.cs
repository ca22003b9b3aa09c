/*
 * These tests check the final scene's timed credits and ending, that dragging can't scroll the
 * credits while code can, and Deneme's console output. Timing follows Wait's 0.02 seconds a frame,
 * and each Wait continues from where the last one stopped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SceneTests
{
    [Fact]
    public void the_credits_scroll_then_the_player_falls_the_panel_darkens_and_the_menu_returns()
    {
        Load("FinalScene");
        Scrollbar scrollbar = Get<Scrollbar>("Scrollbar");
        // For the first 2.9 seconds the scrollbar holds at 1.
        Wait(2.9f);
        Assert.Equal(1, scrollbar.value);
        Wait(40);
        // Over 40 seconds it drops by 0.02 a second, to 0.2.
        Assert.Equal(1 - 40 * 0.02f, scrollbar.value, 2);
        Wait(5.5f);
        // 5.5 seconds later the game slows to 0.4, the player dies and the panel darkens.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.True(Get<Animator>("PlayerAnaMenu").GetBool("die"));
        Assert.True(Get<Image>("DarkPanel").color.a > 0);
        Wait(10);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void dragging_does_not_move_the_credits_but_code_does()
    {
        Load("FinalScene");
        ScrollRect credits = Get<DisableScrollRectInteraction>("Credits");
        PointerEventData drag = new PointerEventData { delta = new Vector2(0, 5) };
        credits.OnBeginDrag(drag);
        credits.OnDrag(drag);
        credits.OnEndDrag(drag);
        Assert.Equal(0, credits.normalizedPosition.y);
        credits.normalizedPosition = new Vector2(0, 0.5f);
        Assert.Equal(0.5f, credits.normalizedPosition.y);
    }

    [Fact]
    public void Deneme_logs_at_start_and_every_frame()
    {
        Load("FinalScene");
        new GameObject("Trial").AddComponent<Deneme>();
        // Start writes one line and each frame writes another; carriage returns are stripped so
        // newlines match on every platform.
        Assert.Equal("Sam\nRoe\nRoe\n", Output(() => Frames(2)).Replace("\r", ""));
    }
}
