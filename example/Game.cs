/*
 * Drives the engine from text commands. Start hooks the scene builder, loads the first scene and
 * runs one frame. Command splits each line into a verb, a name and a trailing number, acts on the
 * scene and then runs one frame; stay runs its own frames, and blank or unknown lines run none.
 * Frames advance game time in fixed steps, and when realTime is set they are held back to the
 * stopwatch. Click and Meet reach scripts through reflection and SendMessage, and Show prints the
 * scene, saved values, materials and component state.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the start: loads the first scene, runs frames and passes on the player's
/// taps, drags and the vehicle's contacts, one typed command at a time.
/// </summary>
public static class Game
{
    /// <summary>
    /// Each frame advances game time by a fiftieth of a second, so Frames turns "2.5" seconds into
    /// 125 frames.
    /// </summary>
    public const int FramesPerSecond = 50;
    /// <summary>When set, frames are paced to the clock; otherwise they run as fast as they can.</summary>
    public static bool realTime;
    static Stopwatch clock = new Stopwatch();
    static double due;

    public static void Start(string menu)
    {
        // Both must be set before Load, because Load calls buildScene at once and Build reads menu
        // to pick the GamePlay layout.
        Scenes.menu = menu;
        Engine.buildScene = Scenes.Build;
        Engine.Load(menu);
        clock.Restart();
        due = 0;
        Frame();
    }

    /// <summary>The current scene's object of that name, shown or hidden.</summary>
    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    static void Frame()
    {
        Engine.Frame(1f / FramesPerSecond);
        due += 1.0 / FramesPerSecond;
        // due counts the game seconds run since Start. After ten frames it is 0.2; if 0.15 s have
        // passed, the frame sleeps 0.05 s. When frames fall behind, ahead is negative and nothing
        // sleeps, so later frames run without pause until they catch up.
        double ahead = due - clock.Elapsed.TotalSeconds;
        if (realTime && ahead > 0)
            Thread.Sleep(TimeSpan.FromSeconds(ahead));
    }

    static int Frames(string seconds)
    {
        return (int)Math.Round(float.Parse(seconds) * FramesPerSecond);
    }

    /// <summary>Carries out one command, then runs one frame (stay and wait run their own).</summary>
    public static void Command(string line)
    {
        line = line.Trim();
        // The last word of the rest becomes number and what precedes it becomes name, so "click
        // Script.Method 3" gives name "Script.Method" and number "3". With no space in the rest,
        // both are the whole rest, which is why "wait 2" can read either.
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        int last = rest.LastIndexOf(' ');
        string name = last < 0 ? rest : rest.Substring(0, last), number = rest.Substring(last + 1);
        switch (verb)
        {
            case "click":
                // With no argument, null is passed, which only a method without parameters can
                // take.
                Click(name, last < 0 ? null : number);
                break;
            case "slide":
                Find(name).GetComponent<Slider>().value = float.Parse(number);
                break;
            case "enter":
                // enter, exit and hit take the whole rest as the name, so names with spaces work,
                // while stay needs a trailing number.
                Meet(rest, "OnTriggerEnter");
                break;
            case "exit":
                Meet(rest, "OnTriggerExit");
                break;
            case "hit":
                Meet(rest, "OnCollisionEnter");
                break;
            case "stay":
                // Each frame gets one OnTriggerStay before it runs, so "stay gravel1 2" sends it
                // 100 times over 100 frames. The case returns, so no extra frame follows.
                for (int i = 0; i < Frames(number); i++)
                {
                    Meet(name, "OnTriggerStay");
                    Frame();
                }
                return;
            case "wait":
                // Counting from 1 and then falling through to the Frame after the switch gives
                // exactly Frames(rest) frames, and still one frame when that count is zero.
                for (int i = 1; i < Frames(rest); i++)
                    Frame();
                break;
            case "show":
                Show(rest);
                break;
            // Blank lines and unknown verbs run no frame.
            case "":
                return;
            default:
                Console.Error.WriteLine("unknown command: " + line);
                return;
        }
        Frame();
    }

    /// <summary>A button: calls a public method of the shown script, with a number or an object's Transform.</summary>
    static void Click(string target, string arg)
    {
        string[] parts = target.Split('.');
        // Scripts on hidden objects are skipped, and the first matching type name wins. target
        // must contain a dot to split into script and method.
        MonoBehaviour script = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
            .OfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == parts[0]);
        if (script == null)
        {
            Console.Error.WriteLine("no shown " + parts[0]);
            return;
        }
        MethodInfo method = script.GetType().GetMethod(parts[1]);
        // Every int parameter gets arg parsed as a number, and every other parameter gets the
        // Transform of the object named arg, so one click passes one value.
        object[] args = method.GetParameters()
            .Select(p => p.ParameterType == typeof(int) ? (object)int.Parse(arg) : Find(arg).transform).ToArray();
        method.Invoke(script, args);
    }

    /// <summary>Each shown vehicle tagged Player and the shown object NAME touch: both sides hear it.</summary>
    static void Meet(string name, string message)
    {
        GameObject other = Find(name);
        if (other == null || !other.activeInHierarchy)
            return;
        // The list is copied first because a handler may destroy an object, which removes it from
        // Engine.objects while the list is being walked.
        foreach (GameObject player in Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("Player")).ToList())
        {
            player.SendMessage(message, Contact(other, message));
            other.SendMessage(message, Contact(player, message));
        }
    }

    /// <summary>
    /// Collision messages get a Collision that names the other object. Trigger messages get the
    /// other object's Collider, which is null when it has none.
    /// </summary>
    static object Contact(GameObject with, string message)
    {
        if (message == "OnCollisionEnter")
            return new Collision { gameObject = with };
        return with.GetComponent<Collider>();
    }

    static void Show(string name)
    {
        if (name == "")
        {
            Console.WriteLine("scene " + Engine.sceneName + ", time scale " + Time.timeScale.ToString("0.######") + ", volume " + AudioListener.volume);
            Console.WriteLine("saved " + string.Join(" ", PlayerPrefs.All().Select(p => p.Key + "=" + p.Value)));
            Console.WriteLine("shown " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
            return;
        }
        Material material;
        GameObject go = Find(name);
        // RCC_Settings and material names are checked before scene objects, so a material that
        // shares an object's name shows its colour instead.
        if (name == "RCC_Settings")
            Console.WriteLine("RCC_Settings useAccelerometerForSteering " + RCC_Settings.instance.useAccelerometerForSteering
                + ", useSteeringWheelForSteering " + RCC_Settings.instance.useSteeringWheelForSteering);
        else if (Scenes.materials.TryGetValue(name, out material))
            Console.WriteLine(name + " color " + ColorName(material.color));
        else if (go == null)
            Console.WriteLine(name + " is not in the scene");
        else
        {
            Console.WriteLine(name + (go.activeInHierarchy ? " shown" : " hidden") + ", tag " + go.tag + ", position "
                + go.transform.position + ", rotation " + go.transform.rotation.eulerAngles);
            foreach (Component c in go.components.Where(c => !(c is Transform)))
                Console.WriteLine("  " + c.GetType().Name + State(c));
        }
    }

    static string State(Component c)
    {
        if (c is Text text)
            return " \"" + text.text + "\" " + ColorName(text.color);
        if (c is Slider slider)
            return " value " + slider.value;
        if (c is Button button)
            return " interactable " + button.interactable;
        if (c is Image image)
            return " " + ColorName(image.color);
        if (c is Animator animator)
            return string.Concat(animator.bools.Select(p => " " + p.Key + " " + p.Value));
        if (c is Rigidbody body)
            return " isKinematic " + body.isKinematic;
        if (c is AudioSource source)
            return " clip " + (source.clip == null ? "none" : source.clip.name) + ", enabled " + source.enabled;
        return "";
    }

    static string ColorName(Color color)
    {
        // A colour must match one of Color's named properties exactly, read by reflection. (1, 0,
        // 0, 1) prints red, but (1, 0, 0, 0.5) prints its RGBA values.
        foreach (string name in new[] { "white", "black", "red", "green", "blue", "yellow", "cyan", "grey" })
            if (color.Equals(typeof(Color).GetProperty(name).GetValue(null)))
                return name;
        return "RGBA(" + color.r + ", " + color.g + ", " + color.b + ", " + color.a + ")";
    }
}
