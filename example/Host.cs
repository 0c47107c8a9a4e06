// The host's part of a Unity run, as Unity can't run here (see the README): it builds the scene that the
// scripts expect, starts it, and passes the player's actions, typed one a line, to the scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Builds the scene from the command-line KEY=VALUE pairs, then runs one action per line of
    /// standard input. ReadLine gives null when input ends, which ends the loop. An action that
    /// throws is logged to standard error, and the next line still runs.
    /// </summary>
    public static void Main(string[] args)
    {
        Build(args);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Debug.LogError(e); // as Unity logs a script's exception and goes on
            }
        }
    }

    // Puts the saved game (KEY=VALUE) into PlayerPrefs, builds the scene and starts it.
    public static void Build(params string[] saved)
    {
        // Clearing the scene and PlayerPrefs first means a second Build starts from no objects, no
        // scheduled calls, clock 0 and no saved keys.
        SceneManager.Clear();
        PlayerPrefs.DeleteAll();
        foreach (var pair in saved)
        {
            // A count of 2 keeps any later '=' in the value, so "a=b=c" saves "b=c" under "a". A
            // pair with no '=' throws IndexOutOfRangeException on the next line, outside Main's
            // try.
            var keyValue = pair.Split('=', 2);
            PlayerPrefs.SetString(keyValue[0], keyValue[1]);
        }

        // Each new GameObject adds itself to SceneManager.objects, which is where Do looks for
        // scripts.
        var camera = new GameObject("camera").AddComponent<Camera>();
        camera.orthographicSize = 5;
        var stats = new GameObject("stats");
        // game, canvas, allTexts and Ads share the object "stats" because game.Start looks up
        // canvas and allTexts with GetComponent on its own object.
        var info = stats.AddComponent<game>();
        var ui = stats.AddComponent<canvas>();
        ui.camera = camera;
        ui.wallpaper = new GameObject("wallpaper");
        ui.wallpaper.AddComponent<SpriteRenderer>().sprite = (Sprite)Make(typeof(Sprite), "wallpaper");
        var cofre = new GameObject("cofre");
        var box = new GameObject("chest").AddComponent<chest>();
        box.camera = camera;
        box.cofre = cofre;
        // Fill runs before SceneManager.Start, so each Start sees its fields set. Fill leaves
        // fields that are already set, so the camera, wallpaper and cofre assigned above are kept.
        foreach (var script in new MonoBehaviour[] { info, ui, stats.AddComponent<allTexts>(), stats.AddComponent<Ads>(), box, cofre.AddComponent<chestReward>() })
            Fill(script);
        SceneManager.Start();
    }

    // Fills each empty public field of the engine's types as a scene would: arrays of ten, one a species.
    static void Fill(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Skips value types, types not defined in GameObject's assembly (string, for one), and
            // fields that already hold a value. For example, game's AudioClip field Sell gets a
            // clip named "Sell".
            if (type.IsValueType || type.Assembly != typeof(GameObject).Assembly || field.GetValue(script) != null)
                continue;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, Make(type, field.Name));
                continue;
            }
            // Array fields always get 10 elements, named after the field plus the index: a field x
            // gets x0 to x9.
            var array = Array.CreateInstance(type, 10);
            for (int i = 0; i < 10; i++)
                array.SetValue(Make(type, field.Name + i), i);
            field.SetValue(script, array);
        }
    }

    // A blank placeholder for a sprite or a clip; else an object of that name with that component.
    static object Make(Type type, string name)
    {
        if (type == typeof(Sprite))
            return new Sprite { name = name, bounds = new Bounds { size = new Vector3(1, 1, 0) } };
        if (type == typeof(AudioClip))
            return new AudioClip { name = name };
        // Each non-asset field gets its own new object, named after the field. That object is
        // registered in the scene, so Do can reach scripts on it.
        var o = new GameObject(name);
        if (type == typeof(GameObject))
            return o;
        // Describe reads a button's Image and CanvasGroup. A made button therefore starts with an
        // Image that has no sprite and is not interactable.
        if (type == typeof(Button))
        {
            o.AddComponent<Image>();
            o.AddComponent<CanvasGroup>().interactable = false;
        }
        return o.AddComponent(type);
    }

    // One action: "wait SECONDS", "show SCRIPT", or a touch or click, "SCRIPT.METHOD [NUMBER]".
    public static void Do(string line)
    {
        // Empty entries are dropped, so extra spaces do not matter and a blank line does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "wait")
        {
            // "wait 2.5" moves the clock 2.5 seconds and runs every scheduled call due by then.
            // InvariantCulture makes '.' the decimal mark on any machine.
            SceneManager.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        // "show game" takes the name from the second word. "game.showText" gives names {"game",
        // "showText"}.
        var names = words[words[0] == "show" ? 1 : 0].Split('.');
        // Takes the first MonoBehaviour, in object order and then component order, whose class
        // name matches exactly, case included.
        var script = SceneManager.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == names[0]);
        // GetMethod finds public methods only. An overloaded name throws AmbiguousMatchException,
        // which Main logs.
        var method = script?.GetType().GetMethod(names.Last());
        // Show works even on a hidden object. Touches need an active object. Each parameter of an
        // event-data type gets a new instance; any other parameter is converted from the word
        // after the method name at the same position. So "game.getPrice 2" calls getPrice(2), and
        // too few words throw. DoNotWrapExceptions makes a script's exception reach Main as
        // itself, not as a TargetInvocationException.
        if (script == null)
            Console.WriteLine("There is no script " + names[0]);
        else if (words[0] == "show")
            Show(script);
        else if (!script.gameObject.active)
            Console.WriteLine(names[0] + " is on " + script.gameObject.name + ", which is hidden: nothing reaches it");
        else if (method == null)
            Console.WriteLine(names[0] + " has no method " + names.Last());
        else
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Select((p, i) =>
                typeof(BaseEventData).IsAssignableFrom(p.ParameterType) ? Activator.CreateInstance(p.ParameterType)
                    : Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray(), null);
    }

    // The script's public state as a player sees it.
    static void Show(MonoBehaviour script)
    {
        // DeclaredOnly leaves out inherited members such as enabled and gameObject. Private fields
        // are never shown.
        var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        foreach (var member in script.GetType().GetFields(flags).Cast<MemberInfo>().Concat(script.GetType().GetProperties(flags)))
        {
            // Property getters run here, so values like LevelCost are worked out from the current
            // level.
            var value = member is FieldInfo field ? field.GetValue(script) : ((PropertyInfo)member).GetValue(script);
            // Each array element gets its own line, as in "rtText[0]: ...".
            if (value is Array array)
                for (int i = 0; i < array.Length; i++)
                    Console.WriteLine(member.Name + "[" + i + "]: " + Describe(array.GetValue(i)));
            else
                Console.WriteLine(member.Name + ": " + Describe(value));
        }
    }

    static string Describe(object value)
    {
        // Text, Button and Image derive from Component, so their cases must come before the
        // Component case, which gives only the object's name.
        switch (value)
        {
            case null:
                return "none";
            case Text text:
                // Newlines are escaped so each value stays on one line. A null text shows as two
                // quote marks.
                return text.enabled ? "\"" + text.text?.Replace("\n", "\\n") + "\"" : "hidden";
            case Button button:
                // A button fresh from Make, with its Image still without a sprite, shows as "not
                // interactable, sprite none".
                return (button.gameObject.active ? "" : "hidden, ") + (button.enabled ? "" : "disabled, ")
                    + (button.GetComponent<CanvasGroup>().interactable ? "interactable" : "not interactable") + ", sprite " + Describe(button.image.sprite);
            case Image image:
                return "sprite " + Describe(image.sprite);
            case Sprite sprite:
                return sprite.name;
            case AudioClip clip:
                return clip.name;
            case GameObject o:
                // A fresh object shows as "shown at (0, 0, 0), scale (1, 1, 1)".
                return (o.active ? "shown" : "hidden") + " at " + Describe(o.transform.position) + ", scale " + Describe(o.transform.localScale);
            case Vector3 v:
                // The floats are formatted in the current culture, so 0.5 may print as "0,5".
                return "(" + v.x + ", " + v.y + ", " + v.z + ")";
            case Component component:
                return component.gameObject.name;
            default:
                // Numbers and other values use their own ToString; money 1500 shows as "1500".
                return value.ToString();
        }
    }
}
