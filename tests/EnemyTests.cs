/*
 * Checks the enemies of the battle: spawning, lanes and movement, which combo kills which type,
 * score, streak and mana, and what an enemy that gets through does. Each test starts with the tips
 * closed. Most stop the waves and make enemies through Kill, which also moves the player into the
 * enemy's lane. Score, streak and mana are read from the HUD: the Score text, the sprite name of
 * ComboNumber and the x scale of MPBar.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

// Scene 2 after the tips are closed.
public class EnemyTests : GameTest
{
    public EnemyTests()
    {
        ToBattle();
        Run("button Close");
    }

    static string Score => Find("Score").GetComponent<Text>().text;
    static string ComboNumber => Find("ComboNumber").GetComponent<SpriteRenderer>().sprite.name;
    /// <summary>
    /// Mana shows in sevenths: one point is 1/7, and a full bar starts the special state.
    /// </summary>
    static float Mana => Find("MPBar").transform.localScale.x;

    [Fact]
    public void EnemiesComeEveryTwoSecondsInALaneAndTheSixthTypeFlashesBloom()
    {
        // The first enemy comes within 1.1 s near x 4.7. Its lane is taken as the nearer of 0 and
        // -1.8, split at -0.9.
        Run("wait 1.1");
        var enemy = Assert.Single(Tagged("Enemy"));
        Assert.Contains(enemy.name, new[] { "0", "1", "2", "3", "4", "5" });
        var (x, y) = Position(enemy);
        Assert.InRange(x, 4.6f, 4.8f);
        float lane = y > -0.9f ? 0 : -1.8f;
        // 0.1 s later the enemy has moved left, and its y has changed while staying within 0.2 of
        // the lane.
        Run("wait 0.1");
        Assert.True(enemy.transform.position.x < x);
        Assert.NotEqual(y, Position(enemy).Item2);
        Assert.InRange(enemy.transform.position.y, lane - 0.2f, lane + 0.2f);
        Run("wait 2");
        Assert.Equal(2, Tagged("Enemy").Length);

        // With the waves stopped no enemy comes for 4 s; once they restart, the next one comes
        // within 1.1 s.
        Creator.CancleCreate();
        Run("wait 4");
        Assert.Equal(2, Tagged("Enemy").Length);
        Creator.StartCreate();
        Run("wait 1.1");
        Assert.Equal(3, Tagged("Enemy").Length);

        Camera.main.GetComponent<Volume>().profile.TryGet<Bloom>(out var bloom);
        // An enemy of type 5 is named 4 and turns on the camera's Bloom at 0.94 for one second.
        Creator.EnemyCreate(5);
        Run("wait 0.02");
        Assert.Equal("4", Tagged("Enemy").Last().name);
        Assert.True(bloom.active);
        Assert.Equal(0.94f, bloom.intensity.value);
        Run("wait 1");
        Assert.False(bloom.active);
    }

    [Fact]
    public void AMatchingBubbleKillsScoresTheStreakAndBuildsMana()
    {
        Creator.CancleCreate();
        // A matching kill gives 10 points, a streak of 1 and one mana point. The enemy's collider
        // goes off and its first child shows, while it is still right of x 0. The enemy is gone
        // 0.8 s later.
        var enemy = Kill(0, "AWD");
        Assert.Equal("Score:10", Score);
        Assert.Equal("Digit1", ComboNumber);
        Assert.Equal(1 / 7f, Mana);
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        Assert.True(enemy.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(enemy.transform.position.x > 0);
        Run("wait 0.8");
        Assert.True(enemy == null);

        // The second kill of the streak takes the score from 10 to 50 and the streak digit to 2.
        Kill(1, "AAS");
        Assert.Equal("Score:50", Score);
        Assert.Equal("Digit2", ComboNumber);
        Assert.Equal(2 / 7f, Mana);
    }

    [Fact]
    public void ANonMatchingBubbleBurstsAndLeavesTheEnemy()
    {
        Creator.CancleCreate();
        // AWD does not match type 1: the bubble is gone, but the enemy keeps its collider and no
        // score is given.
        var enemy = Kill(1, "AWD");
        Assert.Empty(Tagged("Bubble"));
        Assert.True(enemy.GetComponent<Collider2D>().enabled);
        Assert.Equal("Score:0", Score);
    }

    [Fact]
    public void KillingTypeTwoHealsAndTypeFourAddsMana()
    {
        Creator.CancleCreate();
        // Killing type 2 raises health from 5 to 6; after the type 5 kill, Mp_value stands at 3
        // after two kills.
        Kill(2, "DWA");
        Assert.Equal(6, Battle.Player.Health);
        Kill(5, "WDA");
        Assert.Equal(3, Battle.Mp_value);
    }

    [Fact]
    public void AnEnemyTouchingThePlayerCostsHealthAndTheStreak()
    {
        Creator.CancleCreate();
        Kill(0, "AWD");
        // An empty key string only spawns the enemy and lines up the player. After 10 s the enemy
        // has walked into the player: health drops from 5 to 4, the bar shows 4/5 = 0.8, and the
        // streak is reset.
        Kill(0, "");
        Run("wait 10");
        Assert.Equal(4, Battle.Player.Health);
        Assert.Equal("4", Find("Health").GetComponent<TMP_Text>().text);
        Assert.Equal(0.8f, Find("HealthBar").transform.localScale.x);
        Assert.Equal(0, Battle.attack_times);
        Assert.Equal("Digit0", ComboNumber);
    }

    [Fact]
    public void AnEnemyReachingTheWallIsRemovedAndResetsTheStreak()
    {
        Creator.CancleCreate();
        Kill(0, "AWD");
        var enemy = Kill(0, "");
        // Space takes the player out of the enemy's lane, so the enemy passes and reaches the wall
        // within 12 s without costing health.
        Run("key Space", "wait 12");
        Assert.True(enemy == null);
        Assert.Equal(5, Battle.Player.Health);
        Assert.Equal(0, Battle.attack_times);
        Assert.Equal("Digit0", ComboNumber);
    }

    [Fact]
    public void TheSeventhManaPointStartsFiveSecondsOfTheSpecialState()
    {
        Creator.CancleCreate();
        // Seven kills fill the mana: the player enters DropDead and the bar drops to 0.
        for (int i = 0; i < 7; i++) Kill(0, "AWD");
        var move = Find("Player").GetComponent<PlayerMove>();
        Assert.Equal(PlayerMove.Hight.DropDead, move.hight);
        Assert.Equal(0, Mana);

        float y = Find("Player").transform.position.y;
        // In the special state Space still moves the player, but the state stays DropDead, and
        // UpArrow records P.
        Run("key Space");
        Assert.NotEqual(y, Find("Player").transform.position.y);
        Assert.Equal(PlayerMove.Hight.DropDead, move.hight);
        Run("key UpArrow");
        Assert.Equal("P", Find("Combo").GetComponent<TMP_Text>().text);
        Run("key R");

        // Here AAA kills a type 1 enemy; the pattern checks that the collider exists and is off.
        // Mana stays at 0 while the state lasts.
        var enemy = Kill(1, "AAA");
        Assert.True(enemy.GetComponent<Collider2D>() is { enabled: false });
        Assert.Equal(0, Battle.Mp_value);
        // By now the state has ended, and the player is back in Down in the lower lane.
        Run("wait 3");
        Assert.Equal(PlayerMove.Hight.Down, move.hight);
        Assert.Equal((-6.5f, -1.8f), Position(Find("Player")));
    }
}
