// The player's host: does the Unity host's part and no more. It builds a scene from the scene table (Scenes.cs),
// runs frames through the engine stand-in, and carries out the typed commands (wait, click, tap, key, scene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Host
    {
        static Assembly game;

        public static string LoadedScene { get { return Application.loadedLevelName; } }

        // Starts the game on a data folder: loads the scene and runs its first frame.
        public static void Start(string dataFolder, string scene = "INTERSECTION")
        {
            Engine.Reset();
            Application.persistentDataPath = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(Application.persistentDataPath);
            Application.SceneBuilder = Build;
            TTSocial.Start(Application.persistentDataPath);
            ListRows.Start();
            Resources.Prefabs = StagePrefabs.Build;
            PlayerIOServices.Start();
            Application.LoadLevel(scene);
            Engine.Frame();
        }

        // The typed player runs frames in real time, as a device does (web calls on worker threads keep pace);
        // tests run them as fast as they can.
        public static bool RealTime;

        // Runs frames for that much game time (stops early when the game quits).
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Engine.Step - 1e-4);
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < frames && !Application.HasQuit; i++)
            {
                Engine.Frame();
                int ahead = (int)((i + 1) * Engine.Step * 1000 - clock.ElapsedMilliseconds);
                if (RealTime && ahead > 0) System.Threading.Thread.Sleep(ahead);
            }
        }

        // Carries out one typed command and returns what it prints.
        public static string Command(string line)
        {
            string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "wait":
                    Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                    return "";
                case "click": return Click(arg);
                case "tap":
                    string[] xy = arg.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (xy.Length == 1 && (xy = ScreenPoint(arg)) == null) return "no object " + arg + " or no main camera";
                    Gesture.ShortTap(new Vector2(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture)));
                    Engine.Frame();
                    return "tapped " + xy[0] + " " + xy[1];
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(arg, true, out key)) return "no key " + arg;
                    Input.PressKey(key);
                    Engine.Frame();
                    return "pressed " + key;
                case "scene": return Describe();
                default: return "unknown command " + words[0];
            }
        }

        // NGUI's host contract: OnPress(true), OnPress(false), then OnClick; else a GUI.Button with that label.
        static string Click(string name)
        {
            name = name.Replace("\\n", "\n"); // a typed \n stands for a line break in a button's label
            GameObject target = GameObject.Find(name);
            if (target != null)
            {
                target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                return "clicked " + name;
            }
            if (GUI.ButtonsShown.Contains(name))
            {
                GUI.QueueClick(name);
                Engine.Frame();
                return "clicked button " + name;
            }
            return "no object " + name;
        }

        // `tap NAME`: the screen point of that active object's position through the scene's main camera.
        static string[] ScreenPoint(string name)
        {
            GameObject target = GameObject.Find(name);
            if (target == null || Camera.main == null) return null;
            Vector3 screen = Camera.main.WorldToScreenPoint(target.transform.position);
            return new[] { screen.x.ToString(System.Globalization.CultureInfo.InvariantCulture), screen.y.ToString(System.Globalization.CultureInfo.InvariantCulture) };
        }

        static string Describe()
        {
            var text = new StringBuilder("scene " + LoadedScene);
            foreach (GameObject root in Engine.AllObjects().Where(g => g.transform.parent == null && g.activeInHierarchy))
                DescribeTree(root, 1, text);
            return text.ToString();
        }

        static void DescribeTree(GameObject g, int depth, StringBuilder text)
        {
            var components = g.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
            text.Append('\n').Append(' ', depth * 2).Append(g.name).Append(" [").Append(string.Join(", ", components)).Append(']');
            tk2dTextMesh mesh = g.GetComponent<tk2dTextMesh>();
            if (mesh != null) text.Append(" \"").Append(mesh.text).Append('"');
            foreach (Transform child in g.transform)
                if (child.gameObject.activeSelf) DescribeTree(child.gameObject, depth + 1, text);
        }

        // The engine's scene builder: each entry MonoBehaviour of the scene on its own GameObject, its null public
        // fields of engine or package types filled with placeholders named after the field, then activated.
        static void Build(string scene)
        {
            string[] entries;
            if (!Scenes.Table.TryGetValue(scene, out entries))
            {
                Debug.Log("[player] no scene " + scene + " in the table");
                return;
            }
            game = game ?? Assembly.Load("Assembly-CSharp");
            var built = new List<(GameObject obj, Component entry, Dictionary<string, string> overrides)>();
            foreach (string entry in entries)
            {
                if (entry.Contains('.'))
                {
                    Singleton(entry);
                    continue;
                }
                string[] parts = entry.Split(':');
                string[] tagged = parts[0].Split('#'); // "Type#Tag": an object named and tagged Tag
                string[] names = tagged[0].Split('+');
                Type type = Find(names[0]);
                if (type == null || !typeof(Component).IsAssignableFrom(type))
                {
                    Debug.Log("[player] skipped " + names[0] + ": not in the game's build");
                    continue;
                }
                var overrides = parts.Length > 1
                    ? parts[1].Split(';').Select(o => o.Split('=')).ToDictionary(o => o[0].Trim(), o => o[1].Trim())
                    : new Dictionary<string, string>();
                var obj = new GameObject(tagged.Length > 1 ? tagged[1] : names[0]);
                if (tagged.Length > 1) obj.tag = tagged[1];
                obj.SetActive(false);
                foreach (string sibling in names.Skip(1))
                {
                    Type siblingType = Find(sibling);
                    if (siblingType != null) obj.AddComponent(siblingType);
                    else Debug.Log("[player] no type " + sibling + " for " + names[0]);
                }
                built.Add((obj, obj.AddComponent(type), overrides));
            }
            var sceneEntries = built.Select(x => x.entry).ToList();
            foreach (var b in built) Fill(b.entry, b.overrides, sceneEntries);
            foreach (var b in built) b.obj.SetActive(true);
        }

        static void Fill(Component entry, Dictionary<string, string> overrides, List<Component> sceneEntries)
        {
            string parts; // the script's prefab parts (Scenes.Parts), unless the scene line says otherwise
            if (Scenes.Parts.TryGetValue(entry.GetType().Name, out parts))
                foreach (string[] part in parts.Split(';').Select(o => o.Split('=')))
                    if (!overrides.ContainsKey(part[0])) overrides[part[0]] = part[1];
            foreach (FieldInfo f in entry.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(entry) != null) continue;
                if (f.FieldType == typeof(string)) { f.SetValue(entry, ""); continue; } // as Unity's serializer gives it
                Type type = f.FieldType;
                string typeName;
                int count;
                if (overrides.TryGetValue(f.Name, out typeName) && int.TryParse(typeName, out count) && (type.IsArray || IsList(type)))
                {
                    // "field=N": N placeholders of the element type, hidden until the script shows them (pages, icons)
                    Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    var list = (System.Collections.IList)(type.IsArray ? Array.CreateInstance(element, count) : Activator.CreateInstance(type));
                    for (int i = 0; i < count; i++)
                    {
                        object item = Link(Placeholder(f.Name + i, element, entry.transform), element);
                        ((item as GameObject) ?? ((Component)item).gameObject).SetActive(false);
                        if (type.IsArray) list[i] = item; else list.Add(item);
                    }
                    f.SetValue(entry, list);
                    continue;
                }
                if (typeName != null)
                {
                    Component inScene = sceneEntries.FirstOrDefault(c => c.GetType().Name == typeName.Split('+')[0]);
                    if (inScene != null) { f.SetValue(entry, Link(inScene, type)); continue; }
                    type = Find(typeName.Split('+')[0]);
                    if (type == null) { Debug.Log("[player] no type " + typeName + " for " + f.Name); continue; }
                }
                else if (!IsEngineOrPackage(type) && !type.IsArray && !IsList(type)) continue;
                object value = Placeholder(f.Name, type, entry.transform);
                if (value != null) f.SetValue(entry, Link(value, f.FieldType));
                // "field=Type+Other": the placeholder carries the Other components too (a button with its sprite)
                if (typeName != null && value is Component withOthers)
                    foreach (string other in typeName.Split('+').Skip(1)) Add(withOthers.gameObject, Find(other));
                // a GameObject field given one of the game's scripts is a panel the scene shows itself: it starts hidden;
                // the scene has one such panel, which another field naming that script gets too
                if (typeName != null && f.FieldType == typeof(GameObject) && type.Assembly == game)
                {
                    ((Component)value).gameObject.SetActive(false);
                    sceneEntries.Add((Component)value);
                }
            }
        }

        // "Type.Member": reads the game's static property (a lazy singleton creates its own object).
        static void Singleton(string entry)
        {
            int dot = entry.LastIndexOf('.');
            Type type = game.GetType(entry.Substring(0, dot));
            PropertyInfo p = type == null ? null : type.GetProperty(entry.Substring(dot + 1), BindingFlags.Static | BindingFlags.Public);
            if (p == null) Debug.Log("[player] skipped " + entry + ": not in the game's build");
            else p.GetValue(null);
        }

        // A component type by name: the game's, a package's or the engine's.
        static Type Find(string typeName)
        {
            return game.GetType(typeName) ?? typeof(Gesture).Assembly.GetType(typeName) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + typeName);
        }

        static object Link(object value, Type fieldType)
        {
            if (fieldType == typeof(GameObject) && value is Component c) return c.gameObject;
            return value;
        }

        static bool IsEngineOrPackage(Type t)
        {
            return t.Assembly == typeof(GameObject).Assembly || t.Assembly == typeof(Gesture).Assembly;
        }

        static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static object Placeholder(string name, Type type, Transform parent)
        {
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (IsList(type)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return Child(name, parent);
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                GameObject obj = Child(name, parent);
                if (typeof(Transform) == type) return obj.transform;
                return Add(obj, type);
            }
            if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(2, 2) { name = name };
            if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var o = (UnityEngine.Object)Activator.CreateInstance(type);
                o.name = name;
                return o;
            }
            return null;
        }

        // A component on a placeholder; one of the game's scripts gets its own fields filled (PopUpEffect's container).
        static Component Add(GameObject obj, Type type)
        {
            Component c = obj.AddComponent(type);
            if (type.Assembly == game) Fill(c, new Dictionary<string, string>(), new List<Component>());
            return c;
        }

        // A placeholder object under the (still inactive) entry: it wakes with the entry.
        static GameObject Child(string name, Transform parent)
        {
            var obj = new GameObject(name);
            obj.SetActive(false);
            obj.transform.parent = parent;
            obj.SetActive(true);
            return obj;
        }
    }
}
