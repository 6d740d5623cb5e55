using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state (saved values, singletons, the language), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared set-up: the game as the example starts it, and what a player sees and does.
/// </summary>
static class Play
{
    static StringWriter log;

    // What the game printed: sounds, vibrations, analytics events.
    public static string Log
    {
        get { return log.ToString(); }
    }

    public static Game_Manager GM
    {
        get { return Obj("GameManager").GetComponent<Game_Manager>(); }
    }

    // The menu of a fresh install that has saved these values.
    public static void Open(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
            PlayerPrefs.SetInt(key, value);
        Console.SetOut(log = new StringWriter());
        Program.Open();
        LocalizationManager.GetInstance.getlanguage();
    }

    // Loads the day that the button picks and closes its shopping list.
    public static void StartDay(string button = "PlayBtn")
    {
        Program.Click(button);
        Player.Frame();
        Program.Click("StartBtn");
    }

    // The first object of that name, shown or not, optionally below another.
    public static GameObject Obj(string name, string under = null)
    {
        foreach (GameObject root in under == null ? Player.Roots() : new List<GameObject> { Obj(under) })
        {
            GameObject found = Search(root.transform, name);
            if (found != null)
                return found;
        }
        return null;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        return Search(parent.transform, name);
    }

    static GameObject Search(Transform transform, string name)
    {
        if (transform.name == name)
            return transform.gameObject;
        foreach (Transform child in transform)
        {
            GameObject found = Search(child, name);
            if (found != null)
                return found;
        }
        return null;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Text(string name, string under = null)
    {
        return Obj(name, under).GetComponent<Text>().text;
    }

    public static Color Colour(string name, string under = null)
    {
        return Obj(name, under).GetComponent<Image>().color;
    }

    public static List<GameObject> Belt()
    {
        return Obj("Belt").transform.Cast<Transform>().Select(t => t.gameObject).ToList();
    }

    public static bool OnList(GameObject item)
    {
        LevelConfigure days = LevelConfigure.Instant;
        int day = GM.Level;
        return item.GetComponent<ItemInfo>().type.Any(t => t == days.Levelcondition_1[day] || t == days.Levelcondition_2[day] || t == days.Levelcondition_3[day]);
    }

    public static void Tap(GameObject item)
    {
        Program.Tap(item.transform.position.x, item.transform.position.y);
    }

    static GameObject InView(Func<GameObject, bool> choose)
    {
        return Belt().FirstOrDefault(i => i.GetComponent<BoxCollider2D>().enabled && Math.Abs(i.transform.position.x) < 9 && choose(i));
    }

    // Runs frames until an item that can be tapped in view is chosen.
    public static GameObject Next(Func<GameObject, bool> choose)
    {
        for (int frame = 0; frame < 2000 && InView(choose) == null; frame++)
            Player.Frame();
        return InView(choose);
    }

    // Plays until the end panel shows, tapping the chosen items and closing the error tip.
    public static void Day(Func<GameObject, bool> choose)
    {
        for (int frame = 0; frame < 4000 && !Shown("EndPanel"); frame++)
        {
            if (Shown("ErrorTipPanel"))
                Program.Click("OkBtn");
            else if (InView(choose) is GameObject item)
                Tap(item);
            else
                Player.Frame();
        }
    }
}
