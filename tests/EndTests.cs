/*
 * Plays out the end of a battle: scores, the player's death, the boss fight and the saved best
 * score. Each test starts with the tips closed and the waves stopped, so only enemies made by Kill
 * appear. Die lowers health through BattleManager's public call rather than by real hits, and
 * returns the end panel it brings up.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene 2 after the tips are closed, with no waves.
public class EndTests : GameTest
{
    public EndTests() => ToCalmBattle();

    void ToCalmBattle()
    {
        ToBattle();
        Run("button Close");
        Creator.CancleCreate();
    }

    static string Text(GameObject panel, string child) => panel.transform.Find(child).GetComponent<TMP_Text>().text;

    // Dies by five hits, then returns the end panel.
    GameObject Die()
    {
        // Five hits take health from 5 to 0, and the extra frame lets the end panel appear.
        for (int i = 0; i < 5; i++) Battle.PlayerBeAttcked();
        Run("wait 0.02");
        return Find("EndPanel(Clone)");
    }

    [Fact]
    public void MatchingKillsWearTheBossDownAndItsDeathWinsTheGame()
    {
        var boss = Find("Boss").GetComponent<Boss>();
        var bar = Find("BossHp");
        var move = Find("Player").GetComponent<PlayerMove>();
        // Each matching kill takes one point off boss_hp. The bar's x scale is boss_hp / 10, so 9
        // hp shows as 0.9.
        Kill(0, "AWD");
        Assert.Equal(9, boss.boss_hp);
        Assert.Equal(0.9f, bar.transform.localScale.x);
        // Seven kills in all bring boss_hp to 3 and fill the mana, which starts the special state.
        // The AAA kill made in that state leaves boss_hp at 3.
        for (int i = 0; i < 6; i++) Kill(0, "AWD");
        Kill(0, "AAA");
        Assert.Equal(3, boss.boss_hp);
        while (move.hight == PlayerMove.Hight.DropDead) Run("wait 0.5");
        // Once the special state ends, three more matching kills take boss_hp to 0. The bar and
        // BossSlot go and the boss fades; 0.6 s later the boss is destroyed and the panel shows
        // the Win sprite.
        for (int i = 0; i < 3; i++) Kill(0, "AWD");
        Assert.True(bar == null);
        Assert.Null(Find("BossSlot"));
        Assert.InRange(boss.GetComponent<SpriteRenderer>().color.a, 0f, 0.9f);
        Run("wait 0.6");
        Assert.True(boss == null);
        Assert.Equal("Win", Find("EndPanel(Clone)").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheEndPanelShowsTheScoreAndKeepsTheBestAcrossRuns()
    {
        // The test starts without a prefs file, so MaxScore can only come from this test's runs.
        File.Delete("PlayerPrefs.txt");
        Kill(0, "AWD");
        var panel = Die();
        Assert.Same(Find("Canvas").transform, panel.transform.parent);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(PlayerMove.Hight.Stop, Find("Player").GetComponent<PlayerMove>().hight);
        Assert.Equal("10", Text(panel, "Score"));
        Assert.Equal("10", Text(panel, "MaxScore"));
        Assert.Equal("GameOver", panel.GetComponent<Image>().sprite.name);
        Run("wait 1");
        // A second later there is still just one panel, so the death is shown once.
        Assert.Single(Engine.Objects, o => o.name == "EndPanel(Clone)");
        Run("button Exit");
        Assert.True(Engine.Ended);

        // On a new run the score is 0, but MaxScore still reads the 10 kept from the first run.
        Program.Start();
        ToCalmBattle();
        panel = Die();
        Assert.Equal("0", Text(panel, "Score"));
        Assert.Equal("10", Text(panel, "MaxScore"));
        // Restart goes back to the transition scene and unpauses the game.
        Run("button Restart");
        Assert.Equal("Trans", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ThePublicCallsWorkOnTheRunningScene()
    {
        // One level-up shows LV:1 2/10; five in all show LV:2 10/20.
        Battle.PlayerLevelUp();
        Assert.Equal("LV:1 2/10", Find("LV").GetComponent<TMP_Text>().text);
        for (int i = 0; i < 4; i++) Battle.PlayerLevelUp();
        Assert.Equal("LV:2 10/20", Find("LV").GetComponent<TMP_Text>().text);
        Battle.PlayerBeAttcked();
        Assert.Equal(4, Battle.Player.Health);
        var player = Find("Player");
        player.GetComponent<PlayerMaterial>().SetThickness(3);
        Assert.Equal(3, player.GetComponent<PlayerMaterial>().material.GetFloat("_Thickness"));

        // On a fresh run, calling StartGame directly reaches the transition scene after one frame.
        Program.Start();
        Find("StartScene").GetComponent<StartScene>().StartGame();
        Run("wait 0.02");
        Assert.Equal("Trans", Scene);
    }
}
