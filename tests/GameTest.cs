using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the example, driven by its commands.
public abstract class GameTest
{
    readonly StringBuilder output = new StringBuilder();

    protected GameTest()
    {
        Console.SetOut(new StringWriter(output));
        Program.Start();
    }

    // What the commands printed.
    protected string Run(params string[] commands)
    {
        int from = output.Length;
        foreach (var command in commands) Program.Run(command);
        return output.ToString(from, output.Length - from);
    }

    protected void ToTransition() => Run("button Start", "key K", "click", "wait 1");
    protected void ToBattle()
    {
        ToTransition();
        Run("wait 3.5", "key K", "click", "wait 0.5");
    }

    // Makes an enemy of the type, moves the player into its lane, casts the keys (A, W, D, S record
    // Q, W, E, R) and waits for the bubble to land.
    protected GameObject Kill(int type, string keys)
    {
        Creator.EnemyCreate(type);
        Run("wait 0.02");
        var enemy = Tagged("Enemy").Last();
        if (Math.Abs(enemy.transform.position.y - Find("Player").transform.position.y) > 1) Run("key Space");
        Run(keys.Select(key => "key " + key).ToArray());
        Run("wait 1.5");
        return enemy;
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static (float, float) Position(GameObject go) => (MathF.Round(go.transform.position.x, 2), MathF.Round(go.transform.position.y, 2));
    protected static GameObject[] Tagged(string tag) => Engine.Objects.Where(o => o.tag == tag).ToArray();
    protected static BattleManager Battle => Find("BattleManager").GetComponent<BattleManager>();
    protected static EnemyCreater Creator => Find("EnemyCreater").GetComponent<EnemyCreater>();
    protected static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;
    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
