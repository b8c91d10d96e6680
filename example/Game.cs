// The start: does Unity's part. Builds the scenes in code and turns typed lines into frames,
// clicks, contacts and button presses, printing what the scene holds after each.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Plays the host for the scripts: Main prints the menu's first frame, then hands each input line
/// to Run. Run applies the command, steps Host by one or more frames and returns Show's listing.
/// Scenes come from Build, which Host calls through buildScene on the first frame after a
/// LoadScene.
/// </summary>
public static class Game
{
    /// <summary>
    /// Set by Application.quitting, as when the menu's Quit runs. Main stops reading once it is
    /// true, and Begin clears it.
    /// </summary>
    public static bool quit;

    static Game()
    {
        // Registered here so that any LoadScene, from whichever caller, is built by Build on
        // Host's next Frame.
        Host.buildScene = Build;
        Application.quitting += () => quit = true;
    }

    static void Main()
    {
        Console.Write(Begin(0));
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    // A fresh run of the game from scene index.
    public static string Begin(int scene)
    {
        // Resets what an earlier run may have left behind: a set quit flag, or a timeScale of 0
        // from a paused game.
        quit = false;
        Time.timeScale = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        // LoadScene only marks the scene as pending, so one frame is needed to build it. "wait 0"
        // rounds to zero frames and Run raises that to one.
        return Run("wait 0");
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault() ?? "";
        int frames = 1;
        GameObject a = null, b = null;
        // A wait runs round(seconds / frameTime) frames, at least one. With frameTime 1/64, "wait
        // 4" gives 256 frames, and "wait 3.9" gives 249.6, rounded to 250. Every other accepted
        // command runs exactly one frame, after its effect is applied.
        if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out var seconds))
        {
            frames = Math.Max(1, (int)Math.Round(seconds / Host.frameTime));
        }
        else if (command == "click" && words.Length == 1)
        {
            // Host clears this flag at the end of the frame, so only the Updates of that one frame
            // see the click.
            Host.MouseButtonDown();
        }
        else if ((command == "hit" || command == "leave") && words.Length == 3)
        {
            if ((a = Find(words[1])) == null || (b = Find(words[2])) == null)
                return "no object named " + (a == null ? words[1] : words[2]) + "\n";
            Host.Touch(a, b, command == "hit");
        }
        else if ((command == "tap" || command == "press") && words.Length == 2)
        {
            a = Find(words[1]);
            var button = a?.GetComponent<Button>();
            // tap works on any named object, while press needs a Button on it. A disabled Button
            // ignores the press, but a frame still runs.
            if (a == null || (command == "press" && button == null))
                return "no " + (command == "tap" ? "object" : "button") + " named " + words[1] + "\n";
            if (command == "tap") Host.Send(a, "OnMouseDown", null);
            else button.Click();
        }
        else
        {
            return "unknown command: " + line + "\n";
        }
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
        }
        return Show();
    }

    /// <summary>
    /// Takes the first object in creation order whose name matches exactly, case included. Clones
    /// carry "(Clone)", so they never match their original's name.
    /// </summary>
    public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);

    static string Show()
    {
        var text = $"scene {Host.scene} {(Time.timeScale == 0 ? "paused" : "running")}\n";
        foreach (var obj in Host.objects)
        {
            text += obj.name + " " + obj.position;
            foreach (var component in obj.components)
            {
                text += component switch
                {
                    Rigidbody2D body => " velocity " + body.velocity,
                    TextMeshProUGUI t => $" text {On(t)} \"{t.text}\"",
                    Canvas or Button => " " + component.GetType().Name.ToLower() + " " + On((Behaviour)component),
                    AudioSource audio => audio.isPlaying ? " playing" : " silent",
                    Renderer r => " _MainTex offset " + r.material.GetTextureOffset("_MainTex"),
                    _ => ""
                };
            }
            text += "\n";
        }
        return text;
    }

    static string On(Behaviour behaviour) => behaviour.enabled ? "on" : "off";

    static GameObject Make(string name, string tag, params Type[] types)
    {
        var obj = new GameObject(name);
        if (tag != null) obj.tag = tag;
        foreach (var type in types)
        {
            // A text component starts out showing its object's name, so "Great" reads "Great"
            // until a script sets it.
            if (obj.AddComponent(type) is TextMeshProUGUI text) text.text = name;
        }
        return obj;
    }

    // A spawner and its prefab: each one's GameObject field points at the prefab.
    static void Spawner(string name, string tag, Type script, GameObject prefab)
    {
        // Once removed from Host.objects, the prefab gets no Start or Update, is not found by name
        // and is skipped by Build's wiring loop. It serves only as a template for Instantiate.
        prefab ??= Make(name, tag, typeof(Rigidbody2D), script);
        Host.objects.Remove(prefab);
        // Both the prefab and a live spawner of the same name get their first public GameObject
        // field set to the prefab. An object without script is skipped, as with the stage-three
        // bird prefab, which carries DestroyPajaro instead.
        foreach (var spawner in new[] { prefab, Make(name, tag, typeof(Rigidbody2D), script) }.Select(o => o.GetComponent(script)).Where(c => c != null))
        {
            script.GetFields().First(f => f.FieldType == typeof(GameObject)).SetValue(spawner, prefab);
        }
    }

    // Build index 0 the menu, 1 to 3 the stages, as ../shared/JOBS.md gives them.
    static void Build(int scene)
    {
        if (scene == 0)
        {
            var menu = Make("Menu", null, typeof(InicioUI)).GetComponent<InicioUI>();
            Make("Play", null, typeof(Button)).GetComponent<Button>().onClick = menu.jugar;
            Make("Quit", null, typeof(Button)).GetComponent<Button>().onClick = menu.salir;
            return;
        }
        // Stage n takes entry n-1 of each array, so any index other than 0 to 3 throws here.
        var manager = new[] { typeof(ScoreManager), typeof(ScoreManagerTwo), typeof(ScoreManagerFinal) }[scene - 1];
        var player = Make("Player", null, typeof(Rigidbody2D), typeof(tree), manager);
        Make("Bmusic", null, typeof(AudioSource));
        Make("SoundBerry", null, typeof(AudioSource));
        var ground = Make("rayad", null);
        Make("raya", null);
        Make("Background", null, typeof(Renderer), typeof(Background));
        Make("BackgroundTop", null, typeof(Renderer), typeof(Backgroundt));
        Spawner("Berry", "berry", new[] { typeof(berry), typeof(berrydos), typeof(BerryTres) }[scene - 1], null);
        Spawner("Pajaro", "pajaro", new[] { typeof(pajaro), typeof(pajarodos), typeof(pajaroTres) }[scene - 1],
            scene == 3 ? Make("Pajaro", "pajaro", typeof(Rigidbody2D), typeof(DestroyPajaro)) : null);
        foreach (var name in scene == 1 ? new[] { "ScoreText", "Great", "Wonderful" } : new[] { "ScoreText", "Great", "Wonderful", "Fantastic" })
        {
            Make(name, null, typeof(TextMeshProUGUI));
        }
        Make("GameOver", null, typeof(Canvas));
        Make("ShowScore", null, typeof(TextMeshProUGUI));
        Wire("Try", player.GetComponent(manager), "Continue");
        if (scene < 3)
        {
            Make("NextStage", null, typeof(Canvas));
            Make("Congrats", null, typeof(TextMeshProUGUI));
            Wire("Next", player.GetComponent(manager), "NextStage");
        }
        else
        {
            Make("Panel", null, typeof(Canvas));
            Make("Congratulations", null, typeof(TextMeshProUGUI));
            Make("YouAre", null, typeof(TextMeshProUGUI));
        }
        // As Unity's serializer: each public or [SerializeField] reference points at the object of its name.
        foreach (var component in Host.objects.SelectMany(o => o.components))
        {
            // Field names that differ from their object's name are mapped here, so rb gets the
            // Player's Rigidbody2D. Other fields use their own name, compared ignoring case. If
            // the named object lacks the field's type, the field is set to null; if no object has
            // the name, the field keeps its value.
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))))
            {
                var name = field.Name switch { "rb" => "Player", "Nstage" => "NextStage", "trye" => "Try", "PanelCanvas" => "Panel", _ => field.Name };
                var target = Host.objects.FirstOrDefault(o => o.name.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (target != null)
                {
                    field.SetValue(component, target.GetComponent(field.FieldType));
                }
            }
        }
        // Player and rayad get OnCollisionEnter2D during the build, before any Start runs, so the
        // Player begins in contact with the ground.
        Host.Touch(player, ground, true);
    }

    static void Wire(string button, Component target, string method)
    {
        // Binds the method by name on target. CreateDelegate throws if target has no parameterless
        // void method of that name.
        Make(button, null, typeof(Button)).GetComponent<Button>().onClick = (Action)Delegate.CreateDelegate(typeof(Action), target, method);
    }
}
