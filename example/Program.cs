/*
 * Runs the scripts as a text game. Main registers three scene builders, queues the scene named by
 * the first argument or Menu, and reads one command per line until input ends or Application.Quit
 * is called. Act turns each command into a change of the world or of the input sets, and every
 * accepted command is followed by a zero-length frame so the scripts react to it. The Build
 * methods lay each scene out through Make.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// This is the distance from the player to RayEnd and also the microwave's z. Looking at
    /// Microwave from the origin therefore puts RayEnd right on the microwave.
    /// </summary>
    const float reach = 2;

    public static void Main(string[] args)
    {
        SceneManager.scenes["Menu"] = BuildMenu;
        SceneManager.scenes["Main"] = BuildMain;
        SceneManager.scenes["Anim"] = BuildAnim;
        Application.quitting = false;
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
        // This frame builds the queued scene only at its end. The scene's Start and first Update
        // calls come in the frame after the first accepted command.
        Engine.Frame(0);
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            if (Act(line.Split(' ')))
            {
                Engine.Frame(0);
            }
            else
            {
                Console.WriteLine($"can't follow: {line}");
            }
        }
    }

    static bool Act(string[] words)
    {
        var argument = words.Length > 1 ? words[1] : "";
        var target = GameObject.Find(argument);
        switch (words[0])
        {
            case "look" when target != null && GameObject.Find("Player") is GameObject player:
                player.transform.forward = (target.transform.position - player.transform.position).normalized;
                // The stub Transform does not move children with their parent, so RayEnd is placed
                // by hand. For example, from the origin toward Microwave at (0, 0, 2), forward is
                // (0, 0, 1) and RayEnd lands at (0, 0, 2).
                GameObject.Find("RayEnd").transform.position = player.transform.position + player.transform.forward * reach;
                return true;
            // Frame clears the input sets at its end, so each press or release is seen by exactly
            // one frame.
            case "press" or "release" when argument is "Fire1" or "Fire2":
                (words[0] == "press" ? Input.down : Input.up).Add(argument);
                return true;
            case "button" when target?.GetComponent<Button>() is Button button:
                button.onClick();
                return true;
            // Decimal keeps the 0.1 s steps exact, so wait 0.25 runs frames of 0.1, 0.1 and 0.05
            // before Main's zero frame. Zero or negative seconds run no frame but still count as
            // accepted.
            case "wait" when decimal.TryParse(argument, out var seconds):
                for (; seconds > 0; seconds -= 0.1m)
                {
                    Engine.Frame(Math.Min(seconds, 0.1m));
                }
                return true;
            case "where" when target != null:
                Console.WriteLine($"{target.name} at {target.transform.position} turned {target.transform.eulerAngles}");
                return true;
        }
        return false;
    }

    /// <summary>
    /// Positions are world coordinates, because parent only links the chain that
    /// GetComponentInParent walks. A positive box adds a cube collider with that edge length.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, float box = 0, string tag = "Untagged", GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        made.transform.parent = parent?.transform;
        if (box > 0)
        {
            made.AddComponent<BoxCollider>().size = box;
        }
        return made;
    }

    static void AddPlayer()
    {
        var player = Make("Player", 0, 0, 0);
        player.AddComponent<Camera>();
        player.AddComponent<PlayerGrab>().rayEnd = Make("RayEnd", 0, 0, reach, parent: player).transform;
    }

    static void BuildMenu()
    {
        AddPlayer();
        // Start lies on the default forward (0, 0, 1), the line RayEnd starts on. Exit, at x = 3,
        // lies off that line.
        Make("Start", 0, 0, 5, 1, "StartGame");
        Make("Exit", 3, 0, 5, 1, "Finish");
        var menu = Make("Menu", 0, 0, 0).AddComponent<Menu>();
        Make("Play", 0, 0, 0).AddComponent<Button>().onClick = () => menu.LoadLevel("Main");
        Make("Quit", 0, 0, 0).AddComponent<Button>().onClick = menu.QuitGame;
    }

    static void BuildMain()
    {
        AddPlayer();
        var body = Make("MicrowaveBody", 0, 0, reach);
        body.AddComponent<Animator>();
        var oven = Make("Microwave", 0, 0, reach, 1, parent: body);
        oven.GetComponent<BoxCollider>().isTrigger = true;
        oven.AddComponent<AudioSource>();
        var microwave = oven.AddComponent<Microwave>();
        microwave.timerText = Make("TimerText", 0, 0.7f, reach).AddComponent<Text>();
        microwave.selection = new AudioClip { name = "selection" };
        microwave.itemSent = new AudioClip { name = "itemSent" };
        microwave.openDoor = new AudioClip { name = "openDoor" };
        // Removed from GameObject.all, so Find, frames and collider checks never see it.
        microwave.money = new GameObject("Money");
        GameObject.all.Remove(microwave.money);
        microwave.spawnPoint = Make("MoneySpawn", 0, 1, reach);
        // The four buttons stack at y = 0.6, 0.2, -0.2 and -0.6 as children of the oven's trigger
        // box.
        var height = 0.6f;
        foreach (var tag in new[] { "OpenButton", "BigWheel", "LittleWheel", "SendButton" })
        {
            Make(tag, 1.5f, height, reach, 0.3f, tag, oven);
            height -= 0.4f;
        }
        var fridge = Make("Fridge", -5, 0, 3);
        fridge.AddComponent<Animator>();
        Make("FridgeDoor", -5, 0, 3, 1, "FridgeDoor", fridge).AddComponent<Fridge>();
        AddFood("Soup1", -1.5f, 1, 320);
        AddFood("Soup2", -2, 1, 320);
        AddFood("Pie1", -2.5f, 2, 150);
        AddFood("Pie2", -3, 2, 150);
        Make("Bin", 0, 0, -reach, 1, "Respawn").GetComponent<BoxCollider>().isTrigger = true;
    }

    static void AddFood(string name, float x, int itemNumber, int date)
    {
        // The Rigidbody matters because Engine sends trigger messages only for pairs in which at
        // least one side has one.
        var food = Make(name, x, 0, 3, 0.3f, "Grabbable");
        food.AddComponent<Rigidbody>();
        var items = food.AddComponent<Items>();
        items.itemNumber = itemNumber;
        items.date = date;
        items.spawnPoint = Make(name + "Spawn", x, 0, 3);
    }

    /// <summary>
    /// This scene has no Player and no Button, so look and button commands are rejected here.
    /// </summary>
    static void BuildAnim()
    {
        var fridge = Make("Fridge", -1, 0, 2);
        fridge.AddComponent<Animator>();
        fridge.AddComponent<Fridge_Anim>();
        var microwave = Make("Microwave", 1, 0, 2);
        microwave.AddComponent<Animator>();
        microwave.AddComponent<Micro_Anim>();
        Make("Dial", 0, 0, 2).AddComponent<Microw_Button_Rota>();
    }
}
