/*
 * Snapshots the game assembly's assignable statics once and writes them back before each test. It
 * then resets the engine, routes console output into a per-test buffer and starts the player. Play
 * slices that buffer per call, and the To helpers chain clicks to reach later screens.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a fresh run of the game: the scripts' statics as at launch, an empty engine, the player started.
public abstract class PlayerTest
{
    static readonly Assembly game = typeof(GameManager).Assembly;
    /// <summary>
    /// Base types are added so inherited statics are covered. Open generic types are skipped
    /// because their statics cannot be read, and consts and readonly fields are left out.
    /// </summary>
    static readonly (FieldInfo field, object value)[] launch = game.GetTypes()
        .SelectMany(t => new[] { t, t.BaseType }).Where(t => t != null && !t.ContainsGenericParameters && t.Assembly == game).Distinct()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    readonly StringWriter log = new StringWriter();

    protected PlayerTest()
    {
        // Statics are restored before the reset and the start, so both see launch values.
        foreach (var (field, value) in launch) field.SetValue(null, value);
        Engine.Reset();
        Console.SetOut(log);
        Player.Start();
    }

    // Runs the typed commands and returns what they logged.
    protected string Play(params string[] lines)
    {
        // Output before this offset belongs to earlier calls. For example, an offset of 40 means
        // only the text from character 40 onward is returned.
        int from = log.GetStringBuilder().Length;
        foreach (var line in lines) Player.Run(line);
        return log.ToString().Substring(from);
    }

    protected static GameObject Obj(string name) => Player.Find(name);
    protected static T Get<T>(string name) => Player.Find(name).GetComponent<T>();
    protected static int Coins => PlayerPrefs.GetInt("coins");
    protected static Ref_Controller Refs => Singleton<Ref_Controller>.Instance;

    protected string ToMissions() => Play("wait 3", "click MainMenu Play", "wait 0.3");
    protected string ToVehicles() => ToMissions() + Play("click MissionSelection MissionClicked", "wait 0.3");
    protected string ToLevels() => ToVehicles() + Play("click VehicleSelection PlayClicked", "wait 0.3");
    protected string ToGame(int level = 1) => ToLevels() + Play("click Level" + level + " ItemClick", "wait 0.3");
}
