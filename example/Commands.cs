// The start's typed commands, which play the player's touches on the running game.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Parses and carries out the console commands: it finds live components by type name and drives
/// them through reflection or simulated pointer events. Each method returns the text to print, and
/// an empty string means success.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Program prints this text at startup.
    /// </summary>
    public const string Help = @"Commands:
  click Type.member [args]   click a Button field, or call a public method, of the open Type
                             (e.g. click PnlMainLogic.OnClickPlayBtn)
  click TEXT                 click the visible button that shows TEXT (the levels show 1 to 100)
  press Type.field [x y]     pointer down on that object, with a drag toward x y on a joystick
  release Type.field         pointer up
  wait SECONDS               run the game that long, 60 frames to a second
  show                       the open panels [with what can be clicked] and their texts,
                             the player, enemies and powerups
  quit";

    /// <summary>
    /// Runs one typed command and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        // RemoveEmptyEntries treats runs of spaces as one, so a blank line gives an empty array,
        // FirstOrDefault returns null, and case null prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return "";
            case "click":
                // A dot in the second word selects a member call. Otherwise the remaining words,
                // joined with single spaces, must match a button's text exactly, so "click 12"
                // clicks the level button showing "12".
                return words[1].Contains('.') ? Call(words) : ClickText(string.Join(" ", words.Skip(1)));
            case "press":
            case "release":
                return Press(words);
            case "wait":
                // Seconds times 60 is truncated to whole frames: "wait 1.5" runs 90 frames and
                // "wait 0.01" runs none. The invariant culture means the decimal separator is
                // always '.'. The loop stops early once a quit is requested.
                for (int i = (int)(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Application.quitRequested; i--)
                {
                    Host.Frame();
                }
                return "";
            case "show":
                return Show();
            case "quit":
                Application.Quit();
                return "";
        }
        // The whole line is echoed back, so the message shows any extra words too.
        return "unknown command: " + line + "\n";
    }

    /// <summary>
    /// Compares the runtime type's simple name and returns the first match in Host.Live order, or
    /// null when no component of that name is live.
    /// </summary>
    static MonoBehaviour Open(string typeName)
    {
        return Host.Live<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == typeName);
    }

    /// <summary>
    /// A public Button field of that name wins and is clicked. Only when none is found is a public
    /// method of that name invoked, with the following words as its arguments.
    /// </summary>
    static string Call(string[] words)
    {
        // Only the first two dot-separated parts are used, so "A.b.c" acts like "A.b".
        string[] names = words[1].Split('.');
        MonoBehaviour component = Open(names[0]);
        if (component == null)
        {
            return "no open " + names[0] + "\n";
        }
        // A missing field, a field of another type or a null value all turn into null here, which
        // falls through to the method lookup.
        var button = component.GetType().GetField(names[1])?.GetValue(component) as Button;
        if (button != null)
        {
            button.onClick.Invoke();
            return "";
        }
        // GetMethod with only a name throws AmbiguousMatchException when the method is overloaded.
        MethodInfo method = component.GetType().GetMethod(names[1]);
        if (method == null)
        {
            return "no member " + words[1] + "\n";
        }
        var parameters = method.GetParameters();
        // Each parameter takes the next word in order: enums are parsed by member name and other
        // types go through Convert.ChangeType. "click Global.gotoNextMapByIndex 3" turns "3" into
        // the int 3. Too few words throw IndexOutOfRangeException, and extra words are ignored.
        object[] args = parameters.Select((p, i) => p.ParameterType.IsEnum
            ? Enum.Parse(p.ParameterType, words[i + 2])
            : Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        // An exception inside the invoked method arrives wrapped in a TargetInvocationException.
        method.Invoke(component, args);
        return "";
    }

    static string ClickText(string text)
    {
        // Only direct children of the button are searched for the Text. activeInHierarchy is false
        // when any ancestor is inactive, so buttons under a hidden object, such as the hidden
        // level template, never match.
        Button button = Host.Live<Button>().FirstOrDefault(b => Enumerable.Range(0, b.transform.childCount)
            .Select(i => b.transform.GetChild(i).GetComponent<Text>())
            .Any(t => t != null && t.gameObject.activeInHierarchy && t.text == text));
        if (button == null)
        {
            return "no visible button shows " + text + "\n";
        }
        button.onClick.Invoke();
        return "";
    }

    static string Press(string[] words)
    {
        string[] names = words[1].Split('.');
        MonoBehaviour component = Open(names[0]);
        // Either a missing component or a missing field leaves target null, and so does the "no
        // open" reply below.
        object target = component?.GetType().GetField(names[1])?.GetValue(component);
        // The field may hold a GameObject or any Component, and a Component is replaced by its
        // GameObject.
        GameObject go = target as GameObject ?? (target as Component)?.gameObject;
        if (go == null)
        {
            return "no open " + words[1] + "\n";
        }
        // The event data is a fresh object with a zero position, so a press always starts at (0,
        // 0). On a JoyStick, "press X.f 30 40" therefore gives the direction (30, 40).
        var eventData = new PointerEventData();
        if (words[0] == "release")
        {
            // If no component handles the event, nothing happens and the reply is still empty.
            go.GetComponent<IPointerUpHandler>()?.OnPointerUp(eventData);
            return "";
        }
        go.GetComponent<IPointerDownHandler>()?.OnPointerDown(eventData);
        // The drag needs both x and y, so a press with a single number is treated as a plain
        // pointer down.
        if (words.Length > 3)
        {
            eventData.position = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
            go.GetComponent<IDragHandler>()?.OnDrag(eventData);
        }
        return "";
    }

    static string Show()
    {
        var output = new StringBuilder();
        // The Text list is fetched once and then filtered for each panel.
        var texts = Host.Live<Text>();
        foreach (var panel in Host.Live<UILogicBase>())
        {
            // Texts at any depth under the panel are listed, trimmed, with empty ones dropped.
            // Later any text over 80 characters is cut to 80 and followed by "...".
            var shown = texts.Where(t => IsUnder(t.transform, panel.transform)).Select(t => t.text.Trim()).Where(t => t.Length > 0);
            // The clickable names are the public Button fields, including inherited ones, followed
            // by the public instance methods declared on the panel's own class. Methods inherited
            // from UILogicBase are not listed.
            var members = panel.GetType().GetFields().Where(f => f.FieldType == typeof(Button)).Select(f => f.Name)
                .Concat(panel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(m => m.Name));
            output.AppendLine(string.Format("{0} [{1}]: {2}", panel.GetType().Name, string.Join(" ", members),
                string.Join(" ", shown.Select(t => t.Length > 80 ? t.Substring(0, 80) + "..." : t))));
        }
        // Global.self comes from Global.Awake, so this part works only once the scene holds a
        // Global.
        Global global = Global.self;
        GameObject player = global.playerInstance;
        output.AppendLine(player != null
            ? string.Format("player: hp {0} at {1}", player.GetComponent<PlayerScript>().hp, player.transform.position)
            : "player: none");
        // Level buttons count from 1, so with 3 passed levels this prints "levels open: 1 to 4".
        output.AppendLine(string.Format("enemies: {0}, powerups: {1}, levels open: 1 to {2}", global.enemies.Count, global.powerups.Count, global.passedLevelCount + 1));
        return output.ToString();
    }

    /// <summary>
    /// Walks up the parent chain from t, so a transform counts as being under itself.
    /// </summary>
    static bool IsUnder(Transform t, Transform root)
    {
        for (; t != null; t = t.parent)
        {
            if (t == root)
            {
                return true;
            }
        }
        return false;
    }
}
