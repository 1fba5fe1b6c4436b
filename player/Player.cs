// The host's part of the game: loads the first scene, then delivers typed clicks, time, keys and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static partial class Player
{
    /// <summary>
    /// Builds the game, then runs one command per input line until a script sets Engine.quit or the
    /// input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        // This order fixes the build indices, MainMenu 0 to GamePlayScene 4, so LoadLevel(0) opens
        // MainMenu and any load by index depends on this list.
        foreach (var scene in new (string, Action)[] { ("MainMenu", MainMenu), ("MissionSelection", MissionSelection), ("VehicleSelection", VehicleSelection), ("LevelSelection", LevelSelection), ("GamePlayScene", GamePlayScene) })
            Engine.AddScene(scene.Item1, scene.Item2);
        // Prefabs must come first because the scene builders read the prefab fields it fills.
        Prefabs();
        Application.LoadLevel(0);
        Engine.Frame();
    }

    // A copy made by Instantiate answers to its prefab's name too.
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(go => (go.name == name || go.name == name + "(Clone)") && go.activeInHierarchy);

    public static void Run(string line)
    {
        // Only a FormatException from the number parsing is caught, so "wait abc" is logged as an
        // unknown command; a command whose guard fails, such as "wait" with no number, reaches the
        // default case instead.
        try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        catch (FormatException) { Engine.Log("unknown command: " + line); }
    }

    static void Command(string[] words)
    {
        if (words.Length == 0) return;
        switch (words[0])
        {
            // Starting scripts first runs Start on objects activated since the last frame before
            // the message arrives; "click Level3 OnClick" sends OnClick with no argument and
            // "click Level3 OnClick 2" passes the integer 2.
            case "click" when words.Length >= 3:
                Engine.StartScripts();
                if (Found(words[1]) is GameObject target)
                {
                    if (words.Length > 3) target.SendMessage(words[2], int.Parse(words[3]));
                    else target.SendMessage(words[2]);
                    Engine.Frame();
                }
                break;
            case "wait" when words.Length == 2:
                // The invariant culture reads "0.5" as half a second in any locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "hit" when words.Length == 3:
            case "enter" when words.Length == 3:
            case "exit" when words.Length == 3:
                Engine.StartScripts();
                if (Found(words[1]) is GameObject a && Found(words[2]) is GameObject b)
                {
                    // The && sends OnCollisionExit only after OnCollisionEnter was delivered.
                    bool made = words[0] == "hit" ? Engine.Contact(a, b, "OnCollisionEnter") && Engine.Contact(a, b, "OnCollisionExit")
                        : Engine.Contact(a, b, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
                    if (!made) Engine.Log("no contact: a collider is off");
                    Engine.Frame();
                }
                break;
            case "show":
                foreach (var go in Engine.Objects.Where(go => go.transform.parent == null)) Show(go, "");
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.All) Engine.Log(pref.Key + " = " + pref.Value);
                break;
            default:
                Engine.Log("unknown command: " + string.Join(" ", words));
                break;
        }
    }

    static GameObject Found(string name)
    {
        var go = Find(name);
        if (go == null) Engine.Log("no active object named " + name);
        return go;
    }

    static void Show(GameObject go, string indent)
    {
        // Returning here skips the whole subtree of an inactive object, since its children are
        // never visited.
        if (!go.activeSelf) return;
        string seen = "";
        if (go.GetComponent<UILabel>() is UILabel label) seen += " \"" + label.text + "\"";
        if (go.GetComponent<UISprite>() is UISprite sprite) seen += " sprite " + sprite.spriteName + (sprite.enabled ? "" : " hidden");
        if (go.GetComponent<Camera>() is Camera camera && !camera.enabled) seen += " camera off";
        if (go.GetComponent<Collider>() is Collider collider && !collider.enabled) seen += " collider off";
        Engine.Log(indent + go.name + seen);
        foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
    }
}
