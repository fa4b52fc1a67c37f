/*
 * Drives the battle scene through the host's text commands and checks it through the engine's
 * object list. The constructor walks from the start menu through both slide shows into the battle.
 * Each test then closes the tips or leaves them open, and asserts on positions, tags, texts and
 * printed lines. Positions come rounded to two decimals, so exact tuple comparisons hold despite
 * float steps. Several tests call CancleCreate first, so that no spawned enemy meets a bubble or
 * disturbs the timing.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// What the player does in scene 2, reached from scene 0 with the commands.
public class BattleTests : GameTest
{
    /// <summary>
    /// Each test starts half a second after the battle scene loads, with the tips panel still open.
    /// </summary>
    public BattleTests() => ToBattle();

    static GameObject Player => Find("Player");
    static string Combo => Find("Combo").GetComponent<TMP_Text>().text;
    /// <summary>
    /// These are the rounded positions of every object with a Card, in engine order. The key test
    /// expects one card per recorded key, each 2 to the right of the one before.
    /// </summary>
    static (float, float)[] Cards => Engine.Objects.Where(o => o.GetComponent<Card>() != null).Select(Position).ToArray();

    [Fact]
    public void TheBattleStartsPausedUntilTheTipsAreClosed()
    {
        // While the tips are open the game is paused: three seconds and a Space press change
        // nothing, no enemy spawns, and the player stays in the lower lane at y -1.8.
        Run("wait 3", "key Space");
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Tagged("Enemy"));
        Assert.Equal(PlayerMove.Hight.Stop, Player.GetComponent<PlayerMove>().hight);
        Assert.Equal((-6.5f, -1.8f), Position(Player));

        Run("button Close");
        Assert.Null(Find("Tips"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(PlayerMove.Hight.Down, Player.GetComponent<PlayerMove>().hight);
    }

    [Fact]
    public void SpaceMovesThePlayerBetweenTheLanesAndTheCloudShowsInTheUpperOne()
    {
        // The cloud is fetched before Close because Find skips inactive objects, and closing the
        // tips hides the cloud.
        var cloud = Find("cloud");
        Run("button Close");
        Assert.False(cloud.activeSelf);
        Run("key Space");
        Assert.Equal((-6.5f, 0f), Position(Player));
        Assert.True(cloud.activeSelf);
        Run("key Space");
        Assert.Equal((-6.5f, -1.8f), Position(Player));
        Assert.False(cloud.activeSelf);
    }

    [Fact]
    public void KeysRecordTheComboShowCardsAndRClearsThem()
    {
        var animator = Player.GetComponent<Animator>();
        // LeftArrow records Q just as A does, so the combo reads QW. The two cards lie at y 3.5,
        // at x -0.5 and 1.5.
        Run("button Close", "key LeftArrow", "key W");
        Assert.Equal("QW", Combo);
        Assert.Equal(new[] { (-0.5f, 3.5f), (1.5f, 3.5f) }, Cards);
        Assert.True(animator.GetBool("W"));
        Assert.False(animator.GetBool("IDLE"));

        // R empties the combo and removes the cards at once, but the IDLE animation flag only
        // comes back later, which is checked after 1.5 s.
        Run("key R");
        Assert.Equal("", Combo);
        Assert.Empty(Cards);
        Run("wait 1.5");
        Assert.True(animator.GetBool("IDLE"));
    }

    [Fact]
    public void AKnownComboFiresItsBubbleAndTheAttackGlowsForOneSecond()
    {
        // AAA is no known combo: nothing is played and no bubble appears, yet the combo is still
        // cleared.
        string printed = Run("button Close", "key A", "key A", "key A", "wait 0.02");
        Assert.DoesNotContain("play AttackSound", printed);
        Assert.Empty(Tagged("Bubble"));
        Assert.Equal("", Combo);

        // AWD (recorded as QWE) is a known combo. The bubble is named 0 and starts in the player's
        // lane at y -1.8, within 0.5 of the player's x of -6.5 after one 0.02 s frame.
        printed = Run("key A", "key W", "key D", "wait 0.02");
        Assert.Contains("play AttackSound", printed);
        var bubble = Find("0");
        Assert.Equal("Bubble", bubble.tag);
        Assert.Equal(-1.8f, Position(bubble).Item2);
        Assert.InRange(bubble.transform.position.x, -6.5f, -6f);
        Assert.Equal("", Combo);
        // The cards go one frame after the cast. The player's _Intensity rises to 2 and falls back
        // to 0.7 a second later.
        Run("wait 0.02");
        Assert.Empty(Cards);
        var material = Player.GetComponent<PlayerMaterial>().material;
        Assert.Equal(2, material.GetFloat("_Intensity"));
        Run("wait 1");
        Assert.Equal(0.7f, material.GetFloat("_Intensity"));
    }

    [Fact]
    public void ABubbleFliesRightAndBurstsOnTheWallShakingTheCamera()
    {
        // With no enemies, the bubble flies all the way to the wall.
        Creator.CancleCreate();
        Run("button Close", "key A", "key W", "key D", "wait 0.02");
        var bubble = Find("0");
        var camera = Camera.main.transform;
        var home = Position(camera.gameObject);
        float x = bubble.transform.position.x;
        string printed = "";
        // Steps 0.02 s at a time until the bubble is destroyed. The != uses the engine's equality,
        // so a destroyed bubble counts as null; its x must never decrease.
        while (bubble != null)
        {
            Assert.True(bubble.transform.position.x >= x);
            x = bubble.transform.position.x;
            printed += Run("wait 0.02");
        }
        Assert.InRange(x, 8f, 9.5f);
        Assert.Contains("play BubbleSound", printed);
        // The shake has moved the camera 0.1 s after the burst, and the camera is back home within
        // another 0.5 s.
        Run("wait 0.1");
        Assert.NotEqual(home, Position(camera.gameObject));
        Run("wait 0.5");
        Assert.Equal(home, Position(camera.gameObject));
    }

    [Fact]
    public void TheSettingsMenuPausesResumesReloadsAndQuits()
    {
        Run("button Close", "button Setting");
        Assert.NotNull(Find("Menu"));
        Assert.Equal(0, Time.timeScale);
        Run("button Cancel");
        Assert.Null(Find("Menu"));
        Assert.Equal(1, Time.timeScale);

        var manager = Find("BattleManager");
        // Reload loads Game anew, and the old manager is destroyed. Only the engine's == sees
        // that, because Assert.Null would compare the bare reference. The new scene opens with the
        // tips again.
        Run("button Setting", "button Reload");
        Assert.Equal("Game", Scene);
        Assert.True(manager == null);
        Assert.NotNull(Find("Tips"));
        Run("button Setting", "button Quit");
        Assert.True(Engine.Ended);
    }

    [Fact]
    public void TheBackgroundScrollsMakesOneNextPieceAndGoes()
    {
        Creator.CancleCreate();
        // The original piece is found before the wait. At 9.5 s one clone exists near x 25. At
        // 26.5 s there is still just that one clone, and the original is alive. By 27.5 s the
        // original is gone.
        var piece = Find("Piece");
        Run("button Close", "wait 9");
        Assert.Null(Find("Piece(Clone)"));
        Run("wait 0.5");
        var next = Find("Piece(Clone)");
        Assert.InRange(next.transform.position.x, 24.5f, 25.15f);
        Run("wait 17");
        Assert.Single(Engine.Objects, o => o.name == "Piece(Clone)");
        Assert.False(piece == null);
        Run("wait 1");
        Assert.True(piece == null);
    }

    [Fact]
    public void HoveringAButtonInTheBattlePlaysTheHoverSound()
    {
        Assert.Contains("play HoverSound", Run("hover Setting"));
    }
}
