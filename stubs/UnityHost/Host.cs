// Stand-in for the Unity player: loads the start scene (one object with the game's GameStart
// component), runs frames, and takes a person's typed commands:
//   frames N | click PATH | type PATH TEXT | drag PATH DX DY | key KEY | show [PATH] | quit
// PATH is an object's '/'-separated path from a scene root, e.g. _UIRoot/UICheckData/Try.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace UnityHost
{
    public class Host
    {
        readonly TextWriter output;

        public Host(string streamingAssetsPath, string persistentDataPath, TextWriter output)
        {
            this.output = output;
            Directory.CreateDirectory(persistentDataPath);
            Engine.Reset(streamingAssetsPath, persistentDataPath);
        }

        /// <summary>
        /// Loads the start scene and runs its first frame.
        /// </summary>
        public void Start()
        {
            new GameObject("GameStart").AddComponent<GameStart>();
            Engine.Frame();
        }

        /// <summary>
        /// Runs one typed command; false when the command was quit.
        /// </summary>
        public bool Execute(string line)
        {
            string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#"))
                return true;
            string rest = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "frames":
                    Engine.Frames(int.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    // A hidden object takes no tap, as on the device; the host says so.
                    WithObject(rest, go => { if (!go.activeInHierarchy) output.WriteLine("hidden, no tap: " + rest); UICamera.Click(go); Engine.Frame(); });
                    break;
                case "type":
                    {
                        string[] args = rest.Split(' ', 2);
                        WithObject(args[0], go => { UICamera.Type(go, args.Length > 1 ? args[1] : string.Empty); Engine.Frame(); });
                    }
                    break;
                case "drag":
                    {
                        string[] args = rest.Split(' ');
                        if (args.Length < 3)
                        {
                            output.WriteLine("usage: drag PATH DX DY");
                            break;
                        }
                        Vector2 delta = new Vector2(float.Parse(args[1], CultureInfo.InvariantCulture), float.Parse(args[2], CultureInfo.InvariantCulture));
                        WithObject(args[0], go => { UICamera.Drag(go, delta); Engine.Frame(); });
                    }
                    break;
                case "key":
                    {
                        // A press and release of the key (a KeyCode name, e.g. Escape): two frames.
                        KeyCode key;
                        if (!Enum.TryParse(rest, out key))
                        {
                            output.WriteLine("no key " + rest);
                            break;
                        }
                        Engine.PressKey(key);
                        Engine.Frames(2);
                    }
                    break;
                case "show":
                    if (rest.Length == 0)
                    {
                        foreach (GameObject root in Engine.Roots)
                            Show(root, 0);
                    }
                    else
                    {
                        WithObject(rest, go => Show(go, 0));
                    }
                    break;
                case "quit":
                    Engine.Quit();
                    return false;
                default:
                    output.WriteLine("unknown command: " + parts[0] + " (frames N, click PATH, type PATH TEXT, drag PATH DX DY, key KEY, show [PATH], quit)");
                    break;
            }
            return true;
        }

        void WithObject(string path, Action<GameObject> action)
        {
            GameObject go = FindPath(path);
            if (go == null)
                output.WriteLine("no object at " + path);
            else
                action(go);
        }

        /// <summary>
        /// The live object at the path, looked up without making missing children.
        /// </summary>
        public static GameObject FindPath(string path)
        {
            string[] names = path.Trim('/').Split('/');
            Transform current = null;
            foreach (GameObject root in Engine.Roots)
            {
                if (root.name == names[0])
                {
                    current = root.transform;
                    break;
                }
            }
            for (int i = 1; current != null && i < names.Length; i++)
            {
                Transform next = null;
                for (int c = 0; c < current.childCount; c++)
                {
                    if (current.GetChild(c).name == names[i])
                    {
                        next = current.GetChild(c);
                        break;
                    }
                }
                current = next;
            }
            return current == null ? null : current.gameObject;
        }

        /// <summary>
        /// Prints the object and, if it is shown, its children: one line each with the state of
        /// its components. A hidden object is one line marked hidden.
        /// </summary>
        void Show(GameObject go, int depth)
        {
            StringBuilder line = new StringBuilder();
            line.Append(' ', depth * 2).Append(go.name);
            if (!go.activeSelf)
            {
                output.WriteLine(line.Append(" (hidden)").ToString());
                return;
            }
            foreach (Component component in go.GetComponents<Component>())
            {
                string state = component.Describe();
                if (state != null)
                    line.Append(" [").Append(state).Append(']');
                else if (!(component is Transform))
                    line.Append(" [").Append(component.GetType().Name).Append(']');
            }
            output.WriteLine(line.ToString());
            for (int i = 0; i < go.transform.childCount; i++)
                Show(go.transform.GetChild(i).gameObject, depth + 1);
        }

        /// <summary>
        /// Starts the game and runs the commands, returning all that was printed.
        /// </summary>
        public static string Run(string streamingAssetsPath, string persistentDataPath, IEnumerable<string> commands)
        {
            StringWriter writer = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(writer);
            try
            {
                Host host = new Host(streamingAssetsPath, persistentDataPath, writer);
                host.Start();
                foreach (string command in commands)
                {
                    writer.WriteLine("> " + command);
                    if (!host.Execute(command))
                        break;
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString();
        }
    }
}
