// The engine's part: starts the game on the stand-in in stubs/ and turns each typed command into a
// button press, joystick input, a collision or frames, printing the scene after it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    const string Commands = "commands: click <script>.<method> | axis Horizontal|Vertical <value> | frames <n> | hit <tag> | finish | tilt <x> <z>";

    static Rigidbody Car => Object.FindObjectOfType<Rigidbody>();

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        bool quit = false;
        Application.quitting += () => quit = true;
        Console.WriteLine(Start());
        for (string line; !quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    /// <summary>
    /// Loads the Menu and runs a frame.
    /// </summary>
    public static string Start()
    {
        Engine.Start(Scenes.All);
        return Run("frames 1");
    }

    /// <summary>
    /// A press, hit, finish or tilt runs one frame after it, so the scripts answer.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                    string[] press = words[1].Split('.');
                    Type script = typeof(manager).Assembly.GetType(press[0], true);
                    script.GetMethod(press[1]).Invoke(Object.FindObjectOfType(script), null);
                    break;
                case "axis":
                    SimpleInput.SetAxis(words[1], float.Parse(words[2]));
                    return Status();
                case "frames":
                    for (int frame = int.Parse(words[1]); frame > 0; frame--)
                        Engine.Frame();
                    return Status();
                case "hit":
                    Car.gameObject.SendMessage("OnCollisionEnter", new UnityEngine.Collision { collider = new Collider { tag = words[1] } });
                    break;
                case "finish":
                    Object.FindObjectOfType<wintriger>().gameObject.SendMessage("OnTriggerEnter", new Collider());
                    break;
                case "tilt":
                    Car.rotation = Quaternion.Euler(float.Parse(words[1]), Car.rotation.eulerAngles.y, float.Parse(words[2]));
                    break;
                default:
                    return Commands;
            }
        }
        catch (Exception)
        {
            return Commands;
        }
        Engine.Frame();
        return Status();
    }

    /// <summary>
    /// The scene, its time scale, the car's position in a level, and the active objects with each
    /// Text's text and each Slider's value.
    /// </summary>
    static string Status()
    {
        Scene scene = SceneManager.GetActiveScene();
        var shown = Engine.objects.Where(o => o.activeSelf).Select(o => o.name
            + (o.GetComponent<Text>() is Text label ? $" \"{label.text}\"" : "")
            + (o.GetComponent<Slider>() is Slider bar ? $" {bar.value:0.00}" : ""));
        string car = Car is Rigidbody body ? $" car ({body.position.x:0.00}, {body.position.y:0.00}, {body.position.z:0.00})" : "";
        return $"{scene.name} #{scene.buildIndex} timeScale {Time.timeScale}{car} | {string.Join(", ", shown)}";
    }
}
