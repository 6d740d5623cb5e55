// Unity's host part for this game: loads MainScene and plays it from commands typed on standard
// input, a line each, running frames at 60 a second.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Open();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "click")
                Click(words[1]);
            else if (words.Length == 3 && words[0] == "tap" && Number(words[1], out float x) && Number(words[2], out float y))
                Tap(x, y);
            else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out float seconds))
                Wait(seconds);
            else if (words.Length == 1 && words[0] == "look")
                Look();
            else
                Console.WriteLine("commands: click NAME, tap X Y, wait SECONDS, look");
        }
    }

    // Loads MainScene and runs its first frame.
    public static void Open()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainScene");
        Player.Frame();
        Player.Frame();
    }

    // Clicks the button on the active object of that name, then runs a frame.
    public static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (button != null && button.enabled)
            button.onClick.Invoke();
        Player.Frame();
    }

    // A touch at a world point, taken on the frame it runs.
    public static void Tap(float x, float y)
    {
        Player.Tap(x, y);
        Player.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Player.Frame();
    }

    // Every active object, indented by depth, with what shows of it.
    public static void Look()
    {
        foreach (GameObject root in Player.Roots())
            Look(root.transform, 0);
    }

    static void Look(Transform transform, int depth)
    {
        GameObject shown = transform.gameObject;
        if (!shown.activeInHierarchy)
            return;
        string line = new string(' ', depth * 2) + shown.name;
        Text text = shown.GetComponent<Text>();
        if (text != null && text.enabled)
            line += " \"" + text.text + "\"";
        Image image = shown.GetComponent<Image>();
        if (image != null && image.enabled)
            line += " " + image.color + (image.sprite == null ? "" : " " + image.sprite.name);
        SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
        if (sprite != null)
            line += " " + sprite.color;
        Slider slider = shown.GetComponent<Slider>();
        if (slider != null)
            line += " value " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        BoxCollider2D box = shown.GetComponent<BoxCollider2D>();
        if (box != null && box.enabled)
            line += string.Format(CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##})", transform.position.x, transform.position.y);
        Console.WriteLine(line);
        foreach (Transform child in transform)
            Look(child, depth + 1);
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
