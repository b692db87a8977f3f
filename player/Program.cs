// The host's part: loads build index 0, runs frames and passes typed commands on, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game as a console loop. It boots the first scene, then reads one command per line from
/// standard input until the input ends. Each command acts on the live objects Engine reports: click
/// sends a click to an object found by its exact name, press calls a public method of a script
/// found by type or object name, wait advances frames by fixed steps, and show prints what is
/// visible. Click and press each run one frame afterwards, so their effects appear before the next
/// command.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>A fresh start: registers the scenes, loads build index 0 and runs its first frame.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadNow("0");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // The split stops at three parts, so a press argument keeps its spaces. Extra spaces
        // between words are dropped.
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click" when words.Length > 1:
                // The name is taken from everything after "click ", so names with spaces work. The
                // error message names only the first word.
                var target = Find(line.Trim().Substring(6).Trim());
                if (target == null) { Console.WriteLine("[player] nothing named " + words[1]); return; }
                Engine.Click(target);
                Engine.Frame();
                break;
            case "press" when words.Length > 1:
                Press(words[1], words.Length > 2 ? words[2] : null);
                Engine.Frame();
                break;
            case "wait" when words.Length > 1:
                // A remainder smaller than a step still costs a whole frame. A value of 0 or less
                // runs no frames. float.Parse throws on text that is not a number.
                for (float t = float.Parse(words[1], CultureInfo.InvariantCulture); t > 0; t -= Engine.FixedStep) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("[player] commands: click NAME, press SCRIPT.METHOD [ARG], wait SECONDS, show");
                break;
        }
    }

    /// <summary>
    /// If several objects share a name, the first live one wins.
    /// </summary>
    public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

    /// <summary>What a UI button does: a public method of the scene's object carrying that script (or of that name).</summary>
    static void Press(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        // The split is at the last dot, so "A.B.C" calls C on owner "A.B". With no dot, dot is -1,
        // and both owner and method become the whole text.
        string owner = dot < 0 ? target : target.Substring(0, dot), method = target.Substring(dot + 1);
        // A script whose type name matches is tried first. Only if none matches are the scripts on
        // an object of that name tried.
        var script = Engine.Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => m.GetType().Name == owner && Has(m, method))
            ?? Engine.Live().Where(g => g.name == owner).SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => Has(m, method));
        if (script == null) { Console.WriteLine("[player] no " + target + " in the scene"); return; }
        // The overload chosen is the first one whose parameter count matches: zero with no
        // argument, one with an argument.
        var m = script.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
        object[] args = arg == null ? null
            : new[] { m.GetParameters()[0].ParameterType == typeof(int) ? (object)int.Parse(arg) : arg };
        try { m.Invoke(script, args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
    }

    static bool Has(MonoBehaviour m, string method) => m.GetType().GetMethods().Any(x => x.Name == method);

    /// <summary>Prints the screen: the scene's name and each active object that shows something.</summary>
    public static void Show()
    {
        Console.WriteLine("[screen] " + SceneManager.GetActiveScene().name);
        foreach (var go in Engine.Live())
        {
            var text = go.GetComponent<Text>();
            var image = go.GetComponent<Image>();
            var sprite = go.GetComponent<SpriteRenderer>();
            // Each object gets at most one line. Text comes before an image, and an image before a
            // sprite. A fill is printed to two decimals only when it is below 1, for example
            // "(fill 0.40)".
            if (text != null && text.enabled && text.text != "") Console.WriteLine("  " + go.name + ": \"" + text.text + "\"");
            else if (image != null && image.enabled && image.sprite != null)
                Console.WriteLine("  " + go.name + ": " + image.sprite.name + (image.fillAmount < 1 ? " (fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + ")" : "")
                    + (go.GetComponent<Button>() is Button b && !b.interactable ? " (not interactable)" : ""));
            else if (sprite != null && sprite.enabled && sprite.sprite != null) Console.WriteLine("  " + go.name + ": " + sprite.sprite.name);
        }
    }
}
