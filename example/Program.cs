/*
 * Builds the scene once, then reads standard input until it ends and plays each line as a command.
 * Mouse commands go to Engine as screen points and advance one frame. The wait command advances
 * frames paced to the wall clock. The enable, disable and pick commands change components
 * directly, and digits and phone feed characters to input validators. After each command that
 * succeeds, PrintState reads labels, slots and positions back through GameObject.Find. The
 * validators' text and caret live in static fields, so each digits or phone command continues from
 * what earlier ones left.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;

/// <summary>
/// Builds the scene, then plays it from commands read on standard input, one a line, and prints the scene's state after each.
/// </summary>
public static class Program
{
    private static readonly TMP_InputValidator DigitValidator = new TMP_DigitValidator();
    private static readonly TMP_InputValidator PhoneValidator = new TMP_PhoneNumberValidator();
    /// <summary>
    /// Kept across commands together with digitsCaret, so each digits command continues from what
    /// the validator left here.
    /// </summary>
    private static string digits = "";
    private static int digitsCaret;
    private static string phone = "";
    private static int phoneCaret;

    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces collapse, and a blank line gives no words, so it is skipped with no
            // output.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && Play(words))
            {
                PrintState();
            }
        }
    }

    private static bool Play(string[] words)
    {
        // Everything after the command word, rejoined with single spaces, so a name containing a
        // space, such as Main Camera, still matches.
        var argument = string.Join(' ', words.Skip(1));
        var target = GameObject.Find(argument);
        var behaviour = target?.GetComponent<MonoBehaviour>();
        try
        {
            switch (words[0])
            {
                case "wait":
                    var clock = Stopwatch.StartNew();
                    // The bound is the wait in seconds over 0.02 s frames, rounded, so wait 1 runs
                    // 50 frames; a missing number throws IndexOutOfRangeException and is reported
                    // as an unknown command.
                    for (var frame = 1; frame <= Math.Round(Number(words[1]) / Time.deltaTime); frame++)
                    {
                        Engine.Step();
                        // Sleeps until frame × 20 ms after the start, so frames keep pace with
                        // real time; when behind, it sleeps 0 and catches up.
                        Thread.Sleep(Math.Max(0, (int)((frame * Time.deltaTime * 1000) - clock.ElapsedMilliseconds)));
                    }
                    return true;
                case "press" when target != null:
                    // The camera's screen point of the object's centre, so the ray cast in
                    // Engine.Step passes back through that centre.
                    Engine.Press(Camera.main.WorldToScreenPoint(target.transform.position));
                    break;
                case "move":
                    Engine.Move(Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]))));
                    break;
                case "release":
                    Engine.Release();
                    break;
                case "enable" when behaviour != null:
                case "disable" when behaviour != null:
                    behaviour.enabled = words[0] == "enable";
                    return true;
                case "press":
                case "enable":
                case "disable":
                    Console.WriteLine("nothing to " + words[0] + " at '" + argument + "'");
                    return false;
                case "pick":
                    GameObject.Find("/Dropdowns/Dropdown").GetComponent<TMP_Dropdown>().value = (int)Number(words[1]);
                    GameObject.Find("/Dropdowns/DropdownWithPlaceholder").GetComponent<TMP_Dropdown>().value = (int)Number(words[2]);
                    GameObject.Find("/Dropdowns").GetComponent<DropdownSample>().OnButtonClick();
                    return true;
                case "digits":
                    Type(DigitValidator, ref digits, ref digitsCaret, argument);
                    return true;
                case "phone":
                    Type(PhoneValidator, ref phone, ref phoneCaret, argument);
                    return true;
                default:
                    throw new FormatException();
            }
            // Press, move and release only set input; this frame lets Engine.Step act on it before
            // the flags are reset at its end.
            Engine.Step();
            return true;
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("unknown command: " + string.Join(' ', words));
            return false;
        }
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // Types one character at a time, as an input field does: the validator gets the field's text and caret.
    public static void Type(TMP_InputValidator validator, ref string text, ref int caret, string typed)
    {
        foreach (var ch in typed)
        {
            validator.Validate(ref text, ref caret, ch);
        }
    }

    /// <summary>
    /// Newlines become spaces so the dropdown's two-line text prints on one line.
    /// </summary>
    private static string Text(string path) => GameObject.Find(path).GetComponent<TextMeshProUGUI>().text.Replace('\n', ' ');

    private static void PrintState()
    {
        // A slot counts as unlocked once its CharacterGray can no longer be found, whether hidden
        // or destroyed.
        var unlocked = Enumerable.Range(0, 4).Where(i => GameObject.Find("Character_Info/Slot" + i + "/Mask/CharacterGray") == null).Select(i => " Slot" + i);
        var shown = GameObject.Find("FindImageOther/Character0") != null ? "shown" : "hidden";
        var positions = new[] { "C0", "C1", "C2", "Cube", "Spark" }.Select(name => name + " " + (GameObject.Find("/" + name)?.transform.position.ToString() ?? "hidden"));
        // The count subtracts one because EggText is a fixed child of PanelControl; the remaining
        // children are egg copies.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:F2} | slider {1} | unlocked:{2} | eggs tapped {3}, out {4} | Character0 {5}", Time.time, Text("Slider01_Icon2/Text"), string.Concat(unlocked), Text("EggText"), GameObject.Find("PanelControl").transform.childCount - 1, shown));
        Console.WriteLine("  " + string.Join(" | ", positions));
        Console.WriteLine("  dropdowns '" + Text("/Dropdowns/Text") + "' | digits '" + digits + "' | phone '" + phone + "'");
    }
}
