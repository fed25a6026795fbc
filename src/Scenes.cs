/*
 * Builds every scene in code: buildList maps each scene name to a method that creates its
 * GameObjects, adds their components and wires Buttons to methods of those components.
 * SceneManager runs the matching method when a queued load takes effect, after the previous
 * scene's objects are destroyed, so every scene entered gets new objects. Objects are named after
 * what the player taps or looks at, since the player finds them by name. The three levels come
 * from one method and differ only in the answer string it gets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes, laid out in code instead of scene files, and the build list that loads them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Level2, for example, passes "7" to LevelScene, which stores it as the GameManager's
    /// trueAnswer.
    /// </summary>
    public static Dictionary<string, Action> buildList = new Dictionary<string, Action>
    {
        { "MainMenu", MainMenuScene },
        { "LevelSelect", LevelSelectScene },
        { "Level1", () => LevelScene("12") },
        { "Level2", () => LevelScene("7") },
        { "Level3", () => LevelScene("305") },
    };

    static GameObject Add(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    /// <summary>
    /// Panels start inactive, and a child is shown only while its parent is, so every button added
    /// under a panel stays hidden until the panel is activated.
    /// </summary>
    static GameObject Panel(string name)
    {
        GameObject panel = Add(name);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// The Button goes on an existing object rather than a new one, so that object is tapped by its
    /// own name and shows its other components on the same look line.
    /// </summary>
    static Button Bind(GameObject go, UnityAction onClick)
    {
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Button AddButton(string name, UnityAction onClick, GameObject parent = null)
    {
        return Bind(Add(name, parent), onClick);
    }

    static MainMenu Menu(string name, SceneFader fader)
    {
        // Every MainMenu in a scene gets that scene's one fader.
        MainMenu menu = Add(name).AddComponent<MainMenu>();
        menu.sceneFader = fader;
        return menu;
    }

    // A black full-screen overlay that fades out when the scene opens.
    static SceneFader Fader()
    {
        SceneFader fader = Add("Fader").AddComponent<SceneFader>();
        fader.img = fader.gameObject.AddComponent<Image>();
        fader.img.color = new Color(0f, 0f, 0f, 1f);
        fader.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        return fader;
    }

    static void MainMenuScene()
    {
        MainMenu menu = Menu("MainMenu", Fader());
        AddButton("Play", menu.Play);
        AddButton("Continue", menu.Continue);
        AddButton("Levels", menu.Levels);
        AddButton("Instagram", menu.Instagram);
        AddButton("Store", menu.StoreLink);
        AddButton("Reset", menu.DeletePlayerPrefs);

        Sound sound = Add("Sound").AddComponent<Sound>();
        // Button, Image and Text all sit on the Sound object, so tap Sound calls PauseSounds and
        // look shows its label and sprite together; a sprite whose PNG is absent loads as null.
        sound.musicToggleButton = Bind(sound.gameObject, sound.PauseSounds);
        sound.buttonImage = sound.gameObject.AddComponent<Image>();
        sound.buttonText = sound.gameObject.AddComponent<Text>();
        sound.musicOnSprite = Resources.Load<Sprite>("Sprites/MusicOn");
        sound.musicOffSprite = Resources.Load<Sprite>("Sprites/MusicOff");
        // These are made anew with every MainMenu load, yet MainMenuTests expect one of each after
        // a return to the menu.
        Add("SoundController").AddComponent<SoundController>();
        Add("GameSound").AddComponent<GameSound>();
    }

    static void LevelSelectScene()
    {
        SceneFader fader = Fader();
        // Each level object is named after its scene and loads that scene through Play, with
        // levelToLoad set.
        for (int i = 1; i <= 3; i++)
        {
            MainMenu level = Menu("Level" + i, fader);
            level.levelToLoad = "Level" + i;
            Bind(level.gameObject, level.Play);
        }
        MainMenu back = Menu("Back", fader);
        Bind(back.gameObject, back.MainMenuLoad);
    }

    static void LevelScene(string answer)
    {
        SceneFader fader = Fader();
        GameManager gm = Add("GameManager").AddComponent<GameManager>();
        gm.sceneFader = fader;
        gm.trueAnswer = answer;
        AdsManager ads = Add("Reklamci").AddComponent<AdsManager>();
        ads.testMod = true;
        ads.rewardedVideoID = "placeholder-rewarded-unit";

        GameObject label = Add("LevelText");
        label.AddComponent<SceneNumber>().levelText = label.AddComponent<Text>();
        GameObject countdown = Add("Countdown");
        countdown.AddComponent<Cronometer>().cronometer = countdown.AddComponent<Text>();
        gm.questionImage = Add("Question").AddComponent<Image>();
        gm.InputField = Add("Answer").AddComponent<InputField>();
        // All ten digit buttons share ButtonPressed; Program.Tap selects the tapped object first,
        // and each object's name is its digit.
        for (int i = 0; i <= 9; i++)
        {
            AddButton(i.ToString(), gm.ButtonPressed);
        }
        AddButton("Clear", gm.ClearAnswerInput);
        AddButton("Enter", gm.EnterAnswer);
        AddButton("Solution", ads.RewardToSolutionButton);
        MainMenu menu = Menu("Menu", fader);
        Bind(menu.gameObject, menu.MainMenuLoad);

        // Panels. HintScript hides WannaHint and GameManager hides FalseAnswer in their Start.
        gm.wannaHint = Add("WannaHint");
        AddButton("ShowHint", ads.RewardToHintButton, gm.wannaHint);
        AddButton("NoHint", gm.CloseHintOffer, gm.wannaHint);
        gm.hinter = Panel("Hinter");
        gm.hintImage = Add("HintImage", gm.hinter).AddComponent<Image>();
        AddButton("CloseHint", gm.CloseHint, gm.hinter);
        AddButton("HintSolution", ads.RewardToSolutionButton, gm.hinter);
        gm.solutioner = Panel("Solutioner");
        gm.solutionImage = Add("SolutionImage", gm.solutioner).AddComponent<Image>();
        AddButton("CloseSolution", gm.CloseSolution, gm.solutioner);
        gm.truePanel = Panel("TruePanel");
        AddButton("NextLevel", gm.NextLevelButton, gm.truePanel);
        gm.falseAnswer = Add("FalseAnswer");
        gm.solutionAccess = Panel("SolutionAccess");
        gm.rewardedNotReady = Panel("RewardedNotReady");

        // HintScript is handed the very objects the GameManager holds, so both show and hide the
        // same panels.
        HintScript hint = Add("HintScript").AddComponent<HintScript>();
        hint.hinter = gm.hinter;
        hint.wannaHint = gm.wannaHint;
        hint.hintImage = gm.hintImage;
        AddButton("Hint", hint.ShowWannaHint);
    }
}
