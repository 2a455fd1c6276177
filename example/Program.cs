// The program's start: plays Unity's part for the game's main flow. Each scene's objects are
// built in code when that scene is loaded, with the game's scripts on them and their fields wired
// as the Inspector would; frames are stepped and the player's clicks and triggers are sent.
// Everything printed is read back from the objects.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Set by Build when a scene loads, so Main can click these objects and read them back
    /// afterwards; each load of a scene replaces them, and cashText is set again in FreeRoam.
    /// </summary>
    static GameObject playButton, selectButton, lockImage, winPanel, finishLine;
    static GameObject[] slots, prices, cars;
    static rightarrow right;
    static leftarrow left;
    static BuyRed buy;
    static Text cashText;

    /// <summary>
    /// Host.Reset runs first, so the prefs are empty and Cash holds only the value set here: the
    /// first argument if one is given, else 2500; int.Parse throws if that argument is not a
    /// number.
    /// </summary>
    static void Main(string[] args)
    {
        Host.Reset();
        PlayerPrefs.SetInt("Cash", args.Length > 0 ? int.Parse(args[0]) : 2500);
        // Subscribed before the first LoadScene, so each scene that loads, the main menu included,
        // gets its objects from Build.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);

        SceneManager.LoadScene("MainMenu");
        // Stepping a frame runs Start on the behaviours that Build just added, before any click
        // reaches them.
        Host.Step(0.1f);
        Print("Main menu: clicking Play");
        // SendMessage reaches OnMouseDown whatever its access, since Host.Call looks up methods by
        // name through reflection.
        playButton.SendMessage("OnMouseDown");
        Host.Step(0.1f);

        right.OnMouseDown();
        Print("Right arrow clicked: " + Showroom());
        // Called directly, as the Buy button's handler would be.
        buy.priceCheck();
        Host.Step(0.1f);
        Print("Buy clicked: " + Showroom() + ", " + cashText.text);
        // A hidden select button means the purchase did not go through, so the left arrow is
        // clicked before Select.
        if (!selectButton.activeSelf)
        {
            left.OnMouseDown();
            Print("Not bought; left arrow clicked: " + Showroom());
        }
        selectButton.SendMessage("OnMouseDown");
        Print("Select clicked: selectedbus " + PlayerPrefs.GetString("selectedbus"));
        // Run(1f) steps ten frames of 0.1 s; the 3.3 s that follow step 33 more.
        Host.Run(1f);
        Print("Loading");
        Host.Run(3.3f);
        Print("Car shown: " + string.Join(", ", cars.Where(c => c.activeSelf).Select(c => c.name)) + ", " + cashText.text);

        // The collider sits on an object named CarBody and tagged PlayerCol, and SendMessage
        // passes it to OnTriggerEnter as its one argument.
        finishLine.SendMessage("OnTriggerEnter", Tagged("CarBody", "PlayerCol").AddComponent<Collider>());
        Print("Car crossed the finishing line: win panel " + (winPanel.activeSelf ? "shown" : "hidden") + ", Cash " + PlayerPrefs.GetInt("Cash"));
    }

    static void Print(string what) => Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + what);

    /// <summary>
    /// Expects an active slot: with none, FindIndex gives -1 and indexing slots throws. With bus2
    /// and price2 active, the select button hidden and the lock shown, it gives "bus2 price2 shown
    /// locked".
    /// </summary>
    static string Showroom()
    {
        int shown = Array.FindIndex(slots, s => s.activeSelf);
        return slots[shown].name + string.Concat(prices.Where(p => p.activeSelf).Select(p => " " + p.name + " shown"))
            + (lockImage.activeSelf ? " locked" : "") + (selectButton.activeSelf ? " selectable" : "");
    }

    /// <summary>
    /// SetActive(true) on a new object changes nothing, because objects start active; false leaves
    /// it inactive, so no script on it is woken.
    /// </summary>
    static GameObject Tagged(string name, string tag, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Switching the object off first makes AddComponent skip Awake and OnEnable; wire sets the
    /// fields, and switching it back on calls them with the fields already set. A script added to
    /// an inactive object stays unwoken.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> wire) where T : MonoBehaviour, new()
    {
        bool active = go.activeSelf;
        go.SetActive(false);
        T script = go.AddComponent<T>();
        wire(script);
        go.SetActive(active);
        return script;
    }

    /// <summary>
    /// Builds by scene name; any other name builds nothing.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "MainMenu")
        {
            playButton = new GameObject("Play");
            playButton.AddComponent<playgame>();
        }
        else if (scene == "Bus_Selection")
        {
            // Six slots with only bus1 shown, and five prices all hidden.
            slots = Enumerable.Range(1, 6).Select(i => Tagged("bus" + i, "Untagged", i == 1)).ToArray();
            prices = Enumerable.Range(1, 5).Select(i => Tagged("price" + i, "Untagged", false)).ToArray();
            lockImage = Tagged("lockImage", "Untagged", false);
            selectButton = new GameObject("selectbtn");
            // The select button carries both selectbus and level_selection, so one SendMessage
            // reaches both.
            Add<selectbus>(selectButton, s => s.buses = slots);
            Add<level_selection>(selectButton, l => l.levelname = "FreeRoam");
            cashText = new GameObject("Cash").AddComponent<Text>();
            right = Add<rightarrow>(new GameObject("RightArrow"), r =>
            {
                (r.bus1, r.bus2, r.bus3, r.bus4, r.bus5, r.bus6) = (slots[0], slots[1], slots[2], slots[3], slots[4], slots[5]);
                (r.price1, r.price2, r.price3, r.price4, r.price5) = (prices[0], prices[1], prices[2], prices[3], prices[4]);
                (r.lockImage, r.selectbtn) = (lockImage, selectButton);
            });
            left = Add<leftarrow>(new GameObject("LeftArrow"), l =>
            {
                (l.bus1, l.bus2, l.bus3, l.bus4, l.bus5, l.bus6) = (slots[0], slots[1], slots[2], slots[3], slots[4], slots[5]);
                (l.price1, l.price2, l.price3, l.price4, l.price5) = (prices[0], prices[1], prices[2], prices[3], prices[4]);
                (l.lockImage, l.selectbtn, l.Image) = (lockImage, selectButton, new GameObject("Image"));
            });
            // The speed fields map bus2 to bus6, that is slots[1] to slots[5]; bus1 has no entry.
            buy = Add<BuyRed>(new GameObject("Buy"), b =>
            {
                (b.redSpeed, b.blueSpeed, b.greenSpeed, b.yellowSpeed, b.PurpleSpeed) = (slots[1], slots[2], slots[3], slots[4], slots[5]);
                (b.lockImage, b.selectButton, b.text) = (lockImage, selectButton, cashText);
            });
        }
        else if (scene == "LoadingLevel")
        {
            new GameObject("Loading").AddComponent<loadingscript>();
        }
        else if (scene == "FreeRoam")
        {
            // The order matches the tuple of GameManager fields below, so cars[0] is Jaguar.
            cars = new[] { "Jaguar", "RedSpeed", "BlueSpeed", "GreenSpeed", "YellowSpeed", "PurpleSpeed" }.Select(n => new GameObject(n)).ToArray();
            Tagged("PlayerCar", "Player").AddComponent<Rigidbody>();
            Tagged("Booster", "Booster").AddComponent<ParticleSystem>();
            cashText = new GameObject("Cash").AddComponent<Text>();
            winPanel = Tagged("YouWin", "Untagged", false);
            // GameManager is built before the finishing line, so that line's script can be wired
            // with it.
            GameManager game = Add<GameManager>(new GameObject("GameManager"), g =>
            {
                (g.Jaguar, g.RedSpeed, g.BlueSpeed, g.GreenSpeed, g.YellowSpeed, g.PurpleSpeed) = (cars[0], cars[1], cars[2], cars[3], cars[4], cars[5]);
                g.Nitroslider = new GameObject("NitroSlider").AddComponent<Slider>();
                (g.post, g.Nitro, g.text) = (new PostProcessingProfile(), new GameObject("Nitro"), cashText);
            });
            finishLine = new GameObject("FinishingLine");
            Add<FinishingLineScript>(finishLine, f => (f.gameM, f.youWin, f.youlose) = (game, winPanel, Tagged("YouLose", "Untagged", false)));
        }
    }
}
