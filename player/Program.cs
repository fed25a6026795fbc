// The start: does the Unity player's part on the engine stand-in. It loads MainMenu, then carries out
// one command a line from standard input: tap NAME, type TEXT, wait SECONDS, look.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Start runs once; after that each line of standard input is one command, until ReadLine
    /// returns null at the end of input.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        // The build list must be in place before LoadScene, which refuses any name not in it.
        // LoadScene only queues the scene, so this Frame call builds MainMenu before the first
        // command is read.
        Engine.buildList = Scenes.buildList;
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Splits at the first space only, so type 1 2 adds "1 2"; a blank line leaves words[0]
        // empty and falls through to the usage text.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                Tap(arg);
                break;
            case "type":
                InputField field = UnityEngine.Object.FindObjectOfType<InputField>();
                if (field == null)
                {
                    Console.WriteLine("No input field is shown.");
                    break;
                }
                // Appends to the first shown input field, so several type commands add up.
                field.text += arg;
                break;
            case "wait":
                // Seconds become whole frames of stepMs: wait 5.1 gives 5100 / 20 = 255 frames. A
                // missing or non-numeric argument makes double.Parse throw.
                for (double n = Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) * 1000 / Engine.stepMs); n > 0; n--)
                {
                    Engine.Frame();
                }
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("Commands: tap NAME, type TEXT, wait SECONDS, look");
                break;
        }
    }

    static void Tap(string name)
    {
        // Only active objects are found; if two share a name, the first one made wins.
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine("No button " + name + " is shown.");
            return;
        }
        // The tapped object becomes the selected one before the listeners run, so a listener
        // shared by several buttons can read which one was tapped.
        EventSystem.current.currentSelectedGameObject = go;
        button.onClick.Invoke();
    }

    // The scene and each shown object: text, input text, sprite and alpha, and whether it can be tapped.
    static void Look()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        // Objects print in the order they were made, and an alpha of 0.5 prints as 50%.
        foreach (GameObject go in Engine.objects.Where(g => g.activeInHierarchy))
        {
            string line = "  " + go.name;
            Text text = go.GetComponent<Text>();
            InputField field = go.GetComponent<InputField>();
            Image image = go.GetComponent<Image>();
            if (text != null)
            {
                line += " \"" + text.text + "\"";
            }
            if (field != null)
            {
                line += " [" + field.text + "]";
            }
            if (image != null)
            {
                line += " image " + (image.sprite == null ? "none" : image.sprite.name) + " alpha " + Math.Round(image.color.a * 100) + "%";
            }
            if (go.GetComponent<Button>() != null)
            {
                line += " (tap)";
            }
            Console.WriteLine(line);
        }
    }
}
