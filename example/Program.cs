// The start: plays the engine's part. It registers the scenes, loads "Loading", runs the frames and
// passes on a player's clicks, read as commands from standard input (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // The loop stops at end of input (ReadLine gives null), when the engine asks to quit, or
        // when Execute returns false; in each case the prefs are saved once after it.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Execute(line)) break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>A new start of the game: nothing loaded, the saved prefs read, the first scene loaded.</summary>
    public static void Start()
    {
        // Everything is reset and the mouse released before the scenes are registered, so a
        // repeated Start begins from nothing. One frame of Loading runs before the first command
        // is read.
        Engine.Reset();
        RewardBasedVideoAd.Reset();
        Input.SetMouse(false, 0);
        Scenes.Register();
        Engine.LoadScene("Loading");
        Engine.Frame();
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Execute(string line)
    {
        // The line splits at the first space into at most two parts. "wait 1.5" gives "wait" and
        // "1.5", and "Type.Method some text" keeps "some text" whole. A blank line gives no words
        // and is ignored.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                if (Number(argument, out float seconds)) Engine.RunSeconds(seconds);
                break;
            case "mouse":
                // A bare "mouse" releases the mouse, and "mouse 0.3" holds it with a horizontal
                // move of 0.3. A non-number leaves the mouse as it was.
                if (argument == null) Input.SetMouse(false, 0);
                else if (Number(argument, out float dx)) Input.SetMouse(true, dx);
                break;
            case "enter":
                Enter(argument);
                break;
            case "show":
                Show(argument);
                break;
            default:
                Click(words[0], argument);
                break;
        }
        return true;
    }

    static bool Number(string argument, out float value)
    {
        // Invariant culture makes "0.5" parse on every machine, while "0,5" fails. A null argument
        // also fails, and the error then shows an empty value.
        if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return true;
        Console.WriteLine("[error] not a number: " + argument);
        return false;
    }

    /// <summary>What a button does: calls the public method of the scene's active component.</summary>
    static void Click(string command, string argument)
    {
        string[] parts = command.Split('.');
        // Only an exact Type.Method pair is looked up, by type name in the assembly holding
        // GameManager. "Menu" or "A.B.C" leave type null and reach the error below.
        Type type = parts.Length == 2 ? typeof(GameManager).Assembly.GetType(parts[0]) : null;
        UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        if (target == null)
        {
            Console.WriteLine("[error] no active " + parts[0] + " (commands: Type.Method [argument], wait S, enter TAG, mouse [DX], show NAME, quit)");
            return;
        }
        // With an argument, the first public method of that name with one parameter is chosen.
        // Without one, a parameterless method or one taking PointerEventData is chosen, and the
        // latter gets null. So "MainMenu.Play" alone never picks Play(string).
        MethodInfo method = Array.Find(type.GetMethods(BindingFlags.Public | BindingFlags.Instance),
            m => m.Name == parts[1] && m.GetParameters().Length <= 1 && (m.GetParameters().Length == 1) == (argument != null || IsPointer(m)));
        if (method == null)
        {
            Console.WriteLine("[error] " + type.Name + " has no public method " + parts[1] + (argument == null ? "()" : "(argument)"));
            return;
        }
        Type parameter = method.GetParameters().Length == 0 ? null : method.GetParameters()[0].ParameterType;
        // A string passes as it is, a GameObject is found by name, and an int is parsed with
        // invariant culture.
        object value = parameter == typeof(string) ? argument
            : parameter == typeof(GameObject) ? Engine.Find(argument)
            : parameter == typeof(int) && int.TryParse(argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : (object)null;
        // A bad number or an unknown object name leaves value null. That is reported instead of
        // calling the method.
        if (value == null && (parameter == typeof(int) || parameter == typeof(GameObject)))
        {
            Console.WriteLine("[error] " + type.Name + "." + method.Name + " takes " + (parameter == typeof(int) ? "a whole number" : "the name of an object") + ", not " + argument);
            return;
        }
        object[] args = parameter == null ? new object[0] : new[] { value };
        try
        {
            method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            // Reflection wraps what the called method throws, so the inner exception is printed
            // and the loop goes on.
            Console.WriteLine("[error] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
        // The frame runs even after a throw, but not after the early error returns above.
        Engine.Frame();
    }

    static bool IsPointer(MethodInfo m) => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(UnityEngine.EventSystems.PointerEventData);

    /// <summary>The bus drives into the active trigger with that tag.</summary>
    static void Enter(string tag)
    {
        // Physics is skipped: the bus is placed on the trigger and gets OnTriggerEnter with its
        // collider directly. An example is "enter LevelComplete" in GamePlay.
        Player bus = (Player)UnityEngine.Object.FindObjectOfType(typeof(Player));
        GameObject tagged = GameObject.FindWithTag(tag);
        Collider trigger = tagged == null ? null : tagged.GetComponent<Collider>();
        if (bus == null || trigger == null || !trigger.enabled)
        {
            Console.WriteLine("[error] no bus or no active trigger tagged " + tag);
            return;
        }
        bus.transform.position = trigger.transform.position;
        Engine.SendMessage(bus.gameObject, "OnTriggerEnter", trigger);
        Engine.Frame();
    }

    /// <summary>Prints an object: active, local position, scale and what its components show.</summary>
    static void Show(string name)
    {
        GameObject go = name == null ? null : Engine.Find(name);
        if (go == null)
        {
            Console.WriteLine("[show] no object " + name);
            return;
        }
        // Each part is added only for a component the object has, so a plain object prints only
        // active, position and scale. A fill of 0.5 prints as 0.50.
        string text = "[show] " + name + " active=" + go.activeInHierarchy + " position=" + go.transform.localPosition + " scale=" + go.transform.localScale;
        if (go.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text t) text += " text=\"" + t.text + "\"";
        if (go.GetComponent<UnityEngine.UI.Image>() is UnityEngine.UI.Image i) text += " fill=" + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
        if (go.GetComponent<UnityEngine.UI.Button>() is UnityEngine.UI.Button b) text += " interactable=" + b.interactable;
        if (go.GetComponent<AudioSource>() is AudioSource a) text += " playing=" + a.isPlaying + (a.LastOneShot == null ? "" : " lastSound=" + a.LastOneShot.name);
        if (go.GetComponent<Camera>() is Camera c) text += " fieldOfView=" + c.fieldOfView.ToString("F1", CultureInfo.InvariantCulture);
        if (go.GetComponent<Light>() is Light l) text += " intensity=" + l.intensity.ToString("F2", CultureInfo.InvariantCulture);
        Console.WriteLine(text);
    }
}
