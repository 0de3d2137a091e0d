// The start: does Unity's part for Shape Stack. It builds the scenes from the scripts (there are no scene
// files; blank objects stand for art), runs the frames, hands the player's typed commands to the scripts,
// and prints what the screen shows after each command.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the Engine from typed commands: a command may set input or send messages, then frames
/// run, then Show prints the state. pressed and released carry the mouse target from one command to
/// the next.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame is a sixtieth of a second, so "wait S" below turns seconds into frames at sixty
    /// per second.
    /// </summary>
    const float frame = 1f / 60f;
    /// <summary>
    /// pressed is the object that down, drag and up act on. released is the last one let go, which
    /// land and fall act on even after a new down.
    /// </summary>
    static GameObject pressed, released;

    public static void Main()
    {
        Open();
        string line;
        // The loop ends at the end of input, or when Command returns false after a quit.
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    public static void Open()
    {
        // Reset so a new launch starts with nothing held or let go.
        pressed = released = null;
        // Engine.Open clears the scene, time scale and cached prefs, then calls Build("Splash").
        // That leaves Engine.loaded true, so Settle runs the splash screen's first frame before
        // printing.
        Engine.Open("Splash", Build);
        Settle();
    }

    // Runs one command, then its frames; false once the program has quit.
    public static bool Command(string line)
    {
        // Runs of spaces give no empty words, so a blank line leaves words empty and
        // FirstOrDefault gives null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            case null:
                return true;
            case "wait":
                // Example: "wait 0.5" is 0.5 * 60 = 30 frames. Math.Round rounds halves to even,
                // so "wait 0.025" (1.5) gives 2 frames. A result of 0 runs no frame. A missing or
                // non-numeric argument throws out of Command.
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60f);
                break;
            case "click":
                string[] button = words[1].Split('.');
                // "click settings.Pause" looks for the first script on an active object whose
                // class name is exactly "settings". Scripts on inactive objects are not searched.
                MonoBehaviour script = (MonoBehaviour)Find(typeof(MonoBehaviour)).FirstOrDefault(s => s.GetType().Name == button[0]);
                if (script == null)
                {
                    Console.WriteLine("no such button: " + words[1]);
                    return true;
                }
                // The method is found by name whether public or private. A name the script lacks
                // does nothing and prints nothing.
                Engine.Send(script, button[1]);
                break;
            case "down":
                // Takes the newest object on layer 8 tagged Shape, since Engine.objects keeps
                // creation order and prefabs were taken out of it. With none, it takes the splash
                // screen's object. If neither exists, pressed is null and Send ignores it.
                pressed = Engine.objects.LastOrDefault(o => o.layer == 8 && o.CompareTag("Shape")) ?? Find(typeof(splashscreen)).Select(s => ((Component)s).gameObject).FirstOrDefault();
                Engine.Send(pressed, "OnMouseDown");
                break;
            case "drag":
                // The position is in screen units. The plain camera maps it to the same world
                // point, so "drag 1.5 3" is (1.5, 3, 0).
                Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                Engine.Send(pressed, "OnMouseDrag");
                break;
            case "up":
                // Kept apart from pressed so land and fall still reach this shape after the next
                // down.
                released = pressed;
                Engine.Send(pressed, "OnMouseUp");
                break;
            case "land":
                // First throws unless a Base-tagged object exists, which only the Main scene
                // builds.
                GameObject ground = Engine.objects.First(o => o.CompareTag("Base"));
                // The trigger enter comes before the collision stay, both against the same Base
                // object.
                Engine.Send(released, "OnTriggerEnter2D", ground.GetComponent<Collider2D>());
                Engine.Send(released, "OnCollisionStay2D", new Collision2D { gameObject = ground });
                break;
            case "fall":
                // Tells the shape it left the Destroy-tagged collider's area.
                Engine.Send(released, "OnTriggerExit2D", Engine.objects.First(o => o.CompareTag("Destroy")).GetComponent<Collider2D>());
                break;
            case "key":
                // The key counts for the next frame only. Engine.Frame clears it after Update, so
                // GetKeyDown sees it once.
                Input.key = Enum.Parse<KeyCode>(words[1]);
                break;
            case "quit":
                // No frame runs; the quit path below starts at once.
                frames = 0;
                Engine.quit = true;
                break;
            default:
                // An unknown command runs no frame and prints no state.
                Console.WriteLine("commands: wait S, click SCRIPT.METHOD, down, drag X Y, up, land, fall, key Escape, quit");
                return true;
        }
        // Every command other than wait and quit runs exactly one frame.
        for (; frames > 0; frames--)
        {
            Engine.Frame(frame);
        }
        // Also true when a script called Application.Quit during the frames. Then every script on
        // an active object gets OnApplicationQuit, and nothing is printed.
        if (Engine.quit)
        {
            foreach (MonoBehaviour running in Engine.Scripts())
            {
                Engine.Send(running, "OnApplicationQuit");
            }
            return false;
        }
        Settle();
        return true;
    }

    // A scene just loaded has its first frame before the screen shows it.
    static void Settle()
    {
        // Engine.loaded is cleared when a frame starts and set by a scene load. It is true here
        // only after Open or a load at the end of the last frame. Example: a click that loads Main
        // gets one extra frame, so Main's scripts Awake, Start and Update once before Show prints.
        if (Engine.loaded)
        {
            Engine.Frame(frame);
        }
        Show();
    }

    /// <summary>
    /// Only active objects are searched. The array's element type is the given type, so foreach can
    /// cast its items.
    /// </summary>
    static Object[] Find(Type type)
    {
        return Object.FindObjectsOfType(type);
    }

    /// <summary>
    /// Called by Engine with each scene name it loads; an unknown name builds nothing. Objects made
    /// here join the scene in this order, and that order is the order of their Updates.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Splash")
        {
            AudioSource song = new GameObject("song").AddComponent<AudioSource>();
            // The splash screen and the mute script share one AudioSource, so both act on the same
            // song.
            song.gameObject.AddComponent<musicmute>().song = song;
            new GameObject("splash").AddComponent<splashscreen>().song = song;
        }
        if (scene == "Main")
        {
            // Gives Camera.main something to find.
            new GameObject("Main Camera").AddComponent<Camera>();
            randomtitle title = new GameObject("title").AddComponent<randomtitle>();
            for (int i = 1; i <= 20; i++)
            {
                GameObject word = new GameObject("Prefab" + i);
                for (int letter = 0; letter < 3; letter++)
                {
                    new GameObject("letter").transform.SetParent(word.transform);
                }
                // randomtitle needs public fields Prefab1 to Prefab20; otherwise GetField gives
                // null and SetValue throws.
                typeof(randomtitle).GetField(word.name).SetValue(title, Prefab(word));
            }
            // Runs after the prefab fields are set, so Fill skips them and only gives blanks to
            // the fields still null.
            Fill(title);
            spawn spawner = new GameObject("spawn").AddComponent<spawn>();
            for (int i = 1; i <= 7; i++)
            {
                // The Shape tag and layer 8 are what down and Show look for in the clones spawned
                // from these prefabs.
                GameObject shape = new GameObject("Shape" + i) { tag = "Shape", layer = 8 };
                drag dragged = shape.AddComponent<drag>();
                // rb is set before Fill; otherwise Fill would give it a Rigidbody2D on a separate
                // blank object. Kinematic shows as "held" in Show.
                dragged.rb = shape.AddComponent<Rigidbody2D>();
                dragged.rb.isKinematic = true;
                Fill(dragged);
                typeof(spawn).GetField("Prefab" + i).SetValue(spawner, Prefab(shape));
            }
            Fill(spawner);
            // Set after Fill, which is what created Spawnpoint and fire.
            spawner.Spawnpoint.transform.position = new Vector3(0f, 10f);
            spawner.fire.transform.position = new Vector3(0f, -5f);
            IconsTransformReset icons = new GameObject("gameover").AddComponent<IconsTransformReset>();
            icons.icons = Enumerable.Range(1, 8).Select(i => new GameObject("icon" + i)).ToArray();
            for (int i = 0; i < 8; i++)
            {
                icons.icons[i].transform.position = new Vector3(i, 12f);
                // Eight icons at x 0 to 7, y 12. Only icons 1, 2 and 8 start active, and icon 7
                // serves as the ad-free button.
                icons.icons[i].SetActive(i < 2 || i == 7);
            }
            gameover over = icons.gameObject.AddComponent<gameover>();
            over.adsOn = true;
            over.adFreeButton = icons.icons[6];
            settings menu = Settings();
            rotate rotator = new GameObject("rotate").AddComponent<rotate>();
            Fill(rotator);
            Fill(new GameObject("score").AddComponent<score>());
            Fill(new GameObject("sfxtoggle").AddComponent<sfxtoggle>());
            new GameObject("Base") { tag = "Base" }.AddComponent<Collider2D>();
            new GameObject("Destroy") { tag = "Destroy" }.AddComponent<Collider2D>();
            foreach (Component control in new Component[] { rotator.RotateLeft, rotator.RotateRight, menu.pause })
            {
                // SetParent keeps world position. Under the canvas, these controls drop out of
                // Find and Update whenever the canvas object is inactive.
                control.transform.SetParent(title.guiCanvas);
            }
        }
        if (scene == "Credits")
        {
            Settings();
        }
    }

    static settings Settings()
    {
        settings menu = new GameObject("settings").AddComponent<settings>();
        Fill(menu);
        // Show reads music.isKinematic alone as the state of all four buttons.
        foreach (Rigidbody button in new[] { menu.music, menu.sfx, menu.credits, menu.priv })
        {
            button.isKinematic = true;
        }
        // The game-over canvas, exit popup and filter start hidden. The pause canvas is left as
        // Fill made it, active.
        menu.overCanvas.SetActive(false);
        menu.popup.SetActive(false);
        menu.filter.enabled = false;
        return menu;
    }

    // A prefab is kept out of the scene: not updated, not found.
    static GameObject Prefab(GameObject original)
    {
        // The object stays alive and Instantiate can clone it, but Update, Find and Send no longer
        // reach it or its children. Its clones join the scene.
        Engine.Remove(original);
        return original;
    }

    // Fills each empty public field with a blank object named after the field.
    static void Fill(MonoBehaviour script)
    {
        // Only public instance fields of a UnityEngine.Object type are filled; fields already set
        // or of other types are left as they are.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null || !typeof(Object).IsAssignableFrom(field.FieldType))
            {
                continue;
            }
            // A clip gets a bare named AudioClip. Anything else gets a new GameObject, which joins
            // the scene.
            Object blank = field.FieldType == typeof(AudioClip) ? new AudioClip { name = field.Name } : new GameObject(field.Name);
            if (blank is GameObject made && field.FieldType != typeof(GameObject))
            {
                // Example: a Text field named scoreText gets a Text component on a new object
                // "scoreText". A Transform field gets that object's own transform.
                blank = field.FieldType == typeof(Transform) ? made.transform : made.AddComponent(field.FieldType);
            }
            field.SetValue(script, blank);
        }
    }

    /// <summary>
    /// Each section is printed only for scripts on active objects, so a section disappears while
    /// its object is inactive.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene: " + Engine.scene + ", time scale " + Time.timeScale);
        foreach (randomtitle title in Find(typeof(randomtitle)))
        {
            Console.WriteLine("title: " + string.Join(" ", title.Title.Cast<Transform>().Select(word => word.gameObject.name)));
        }
        foreach (GameObject shape in Engine.objects.Where(o => o.CompareTag("Shape")))
        {
            Quaternion turn = shape.transform.rotation;
            // This assumes a turn about z only. There z = sin(θ/2) and w = cos(θ/2), so Atan2
            // gives θ/2 and times 360/π gives θ in degrees. IEEERemainder brings the angle into
            // -180..180. Example: a 270° turn gives z = 0.707, w = -0.707, Atan2 = 135° worth, θ =
            // 270, printed as -90.
            Console.WriteLine("shape: " + shape.name + " at " + shape.transform.position + ", angle " + Math.Round(Math.IEEERemainder(Math.Atan2(turn.z, turn.w) * 360 / Math.PI, 360)) + ", layer " + shape.layer
                + (shape.GetComponent<Rigidbody2D>().isKinematic ? ", held" : ", free") + (shape.transform.parent != null ? ", under " + shape.transform.parent.gameObject.name : ""));
        }
        foreach (spawn spawner in Find(typeof(spawn)))
        {
            Console.WriteLine("fire: " + spawner.fire.transform.position);
        }
        foreach (score counter in Find(typeof(score)))
        {
            Console.WriteLine("score: " + Label(counter.scoreText) + " " + Label(counter.scoreText2) + ", high score: " + Label(counter.highScoreText) + " " + Label(counter.highScoreText2));
        }
        foreach (rotate rotator in Find(typeof(rotate)))
        {
            // "shown" needs both buttons enabled.
            Console.WriteLine("rotate buttons: " + (rotator.RotateLeft.enabled && rotator.RotateRight.enabled ? "shown" : "hidden"));
        }
        foreach (settings menu in Find(typeof(settings)))
        {
            var parts = new[] { ("pause button", menu.pause.enabled), ("pause canvas", menu.pauseCanvas.activeSelf), ("game-over canvas", menu.overCanvas.activeSelf),
                ("exit popup", menu.popup.activeSelf), ("filter", menu.filter.enabled), ("sound bars", menu.bars.activeSelf && menu.bars2.activeSelf) };
            // Lists only the parts that are on; with none, the line ends after "shown: ". Sound
            // bars count only when both bars are active.
            Console.WriteLine("shown: " + string.Join(", ", parts.Where(p => p.Item2).Select(p => p.Item1)));
            Console.WriteLine("menu buttons: " + (menu.music.isKinematic ? "held" : "released") + ", music icons: " + menu.musicColor.color + " " + menu.musicColor2.color
                + ", sound icons: " + menu.sfxColor.color + " " + menu.sfxColor2.color);
        }
        foreach (IconsTransformReset icons in Find(typeof(IconsTransformReset)))
        {
            // Icon numbers are 1-based.
            Console.WriteLine("icons shown: " + string.Join(" ", Enumerable.Range(1, icons.icons.Length).Where(i => icons.icons[i - 1].activeSelf)));
        }
        foreach (musicmute music in Find(typeof(musicmute)))
        {
            Console.WriteLine("song: " + (music.song.enabled ? "on" : "off"));
        }
    }

    static string Label(Text text)
    {
        // A disabled Text prints "(hidden)" rather than its text.
        return text.enabled ? text.text : "(hidden)";
    }
}
