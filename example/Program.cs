// The start: a console player in the Unity player's place. It loads the title, then reads
// commands from standard input, one a line, each followed by a frame, and prints what the game
// reports. An optional argument sets the platform (Android, WindowsEditor).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string Usage = "commands: down KEY, up KEY, touch X Y, lift, wait SECONDS, show";

    public static void Main(string[] args)
    {
        if (args.Length > 0)
            Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        Levels.Register();
        Player.Start();
        Vector3 touch = new Vector3();
        string line;
        while (Player.running && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
                continue;
            try
            {
                switch (word[0])
                {
                    case "down":
                    case "up":
                        Input.SetKey(Enum.Parse<KeyCode>(word[1]), word[0] == "down");
                        break;
                    case "touch":
                        touch = new Vector3(Number(word[1]), Number(word[2]));
                        Input.SetTouch(touch, true);
                        break;
                    case "lift":
                        Input.SetTouch(touch, false);
                        break;
                    case "wait":
                        Player.Run(Number(word[1]));
                        break;
                    case "show":
                        break;
                    default:
                        Console.WriteLine(Usage);
                        continue;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(Usage);
                continue;
            }
            if (Player.running)
                Player.Frame();
            if (word[0] == "show")
                Show();
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Each active object: name, world position; for a sprite its element, alpha and whether it is enabled.</summary>
    static void Show()
    {
        foreach (GameObject g in Player.objects)
        {
            if (!g.activeInHierarchy)
                continue;
            Vector3 p = g.transform.position;
            string text = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##})", g.name, p.x, p.y, p.z);
            exSprite s = g.GetComponent<exSprite>();
            if (s)
                text += string.Format(CultureInfo.InvariantCulture, " {0} alpha {1:0.##} {2}",
                    s.atlas != null ? s.atlas.elements[s.index].name : "-", s.color.a, s.enabled ? "enabled" : "disabled");
            Console.WriteLine(text);
        }
    }
}
