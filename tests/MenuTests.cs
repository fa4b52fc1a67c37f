/*
 * Drives the start menu and the two slide shows that lead into the battle, where a click and the K
 * key both step a slide. Also checks that a Quit command, read by Main from standard input, ends
 * the program.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsTheFirstSlideAndQuitEndsTheProgram()
    {
        // The background is fetched before Start, since Find skips it once it is hidden.
        var background = Find("Background");
        Run("button Start");
        Assert.False(background.activeSelf);
        Assert.Null(Find("Start"));
        Assert.Null(Find("Quit"));
        Assert.Equal("Intro1", Sprite("Slide"));

        Program.Start();
        // Main reads its commands from standard input, here a Quit press followed by look.
        Console.SetIn(new StringReader("button Quit\nlook\n"));
        string before = Run();
        Program.Main();
        Assert.True(Engine.Ended);
        Assert.DoesNotContain("scene", Run() + before);
    }

    [Fact]
    public void ClicksStepTheSlidesAndTheLastLoadsTheTransitionAfterOneSecond()
    {
        Run("button Start", "click");
        Assert.Equal("Intro2", Sprite("Slide"));
        Run("key K");
        Assert.Equal("Intro3", Sprite("Slide"));
        // The last slide's click loads Trans after 1 s: the scene is still Start at 0.9 s and
        // Trans at 1.1 s.
        Run("click", "wait 0.9");
        Assert.Equal("Start", Scene);
        Run("wait 0.2");
        Assert.Equal("Trans", Scene);
    }

    [Fact]
    public void TransitionRemovesTheMonsterThenItsLastSlideLoadsTheBattle()
    {
        ToTransition();
        // After 3.4 s the monster is still there and no slide shows; 0.2 s later the monster is
        // gone and Story1 shows.
        Run("wait 3.4");
        Assert.NotNull(Find("monster"));
        Assert.Null(Find("Slide"));
        Run("wait 0.2");
        Assert.Null(Find("monster"));
        Assert.Equal("Story1", Sprite("Slide"));
        Run("click");
        Assert.Equal("Story2", Sprite("Slide"));
        // After the last click the scene stays Trans with Story3 for 0.4 s, and within another 0.2
        // s it loads Game.
        Run("key K", "click", "wait 0.4");
        Assert.Equal("Story3", Sprite("Slide"));
        Assert.Equal("Trans", Scene);
        Run("wait 0.2");
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void HoveringAButtonOnTheStartMenuPlaysTheHoverSound()
    {
        Assert.Contains("play HoverSound", Run("hover Start"));
        // Hovering StartUI prints no play line at all.
        Assert.DoesNotContain("play", Run("hover StartUI"));
    }
}
