// The start: does Unity's part (load methods, the scene, frames, taps and triggers) and prints what the
// scripts show after each command read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float FrameTime = 1f / 60;
    const string Usage = "commands: get N | choose N | ad | player X Y Z | hit TAG | fade | unfade | wait S";

    public static void Main()
    {
        // Static methods marked to run before scene load are invoked before Scene.Build creates
        // any object, so at that point they see an empty scene.
        EngineHost.RunBeforeSceneLoad();
        var scene = Scene.Build();
        // One frame before the first Show runs each script's Start and first Update, so the first
        // printout already reflects them.
        EngineHost.Frame(FrameTime);
        Show(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // Input is split on spaces with empty entries dropped, so "get  2" reads as two words;
            // an unknown or malformed command prints Usage and skips Show.
            if (!Run(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Console.WriteLine(Usage);
            else Show(scene);
        }
    }

    /// <summary>
    /// Words after the command are parsed with the invariant culture, and any word that is not a
    /// number becomes NaN. Every comparison with NaN is false, so "get x" fails the cell check. The
    /// check needs exactly one whole number below the child count of Content: with 3 cells, "get 2"
    /// passes, while "get 3" and "get 1.5" fail (1.5 % 1 is 0.5). Returns false when no case
    /// matches.
    /// </summary>
    static bool Run(Scene scene, string[] words)
    {
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        bool cell = numbers.Length == 1 && numbers[0] >= 0 && numbers[0] < scene.Shop.transform.childCount && numbers[0] % 1 == 0;
        switch (words.FirstOrDefault())
        {
            case "get" when cell: Tap(scene.Cell((int)numbers[0]).BtnGetSkin); break;
            case "choose" when cell: Tap(scene.Cell((int)numbers[0]).BtnChooseSkin); break;
            case "ad" when words.Length == 1: Tap(scene.AdBtn); break;
            case "player" when numbers.Length == 3 && !numbers.Any(float.IsNaN):
                scene.Player.transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
                break;
            case "hit" when words.Length == 2: scene.Hit(words[1]); break;
            case "fade" when words.Length == 1: scene.Obstacle.GetComponent<ChangeAlpha>().ChangeAlphe(); break;
            case "unfade" when words.Length == 1: scene.Obstacle.GetComponent<ChangeAlpha>().ResetAlphe(); break;
            case "wait" when numbers.Length == 1 && numbers[0] >= 0:
                // The loop runs round(S / FrameTime) - 1 frames and the frame after the switch
                // adds one more. For "wait 1" that is 59 + 1 = 60 frames, and "wait 0" still runs
                // one frame.
                for (int i = 1; i < Math.Round(numbers[0] / FrameTime); i++) EngineHost.Frame(FrameTime);
                break;
            default: return false;
        }
        // Each accepted command ends with one frame, so Update-driven scripts react before Show
        // prints.
        EngineHost.Frame(FrameTime);
        return true;
    }

    static void Tap(Button button)
    {
        // Scene.Tap refuses a button whose object or any parent is inactive; the note names that
        // button.
        if (!Scene.Tap(button)) Console.WriteLine("(" + button.gameObject.name + " is not shown)");
    }

    static string OnOff(bool on) => on ? "on" : "off";

    static void Show(Scene scene)
    {
        Console.WriteLine($"gold {GameDate.CurrentGold} | AdBtn {OnOff(scene.AdBtn.gameObject.activeSelf)} | start panel red dot {OnOff(StartPanel.Instance.RedPoint.gameObject.activeSelf)}");
        for (int i = 0; i < scene.Shop.transform.childCount; i++)
        {
            var c = scene.Cell(i);
            // A cell prints its price while its Locked group is active and its state text
            // otherwise; a sprite that was never set prints as blank through ?. and the -6
            // padding.
            Console.WriteLine($"  cell {i} {c.LockSkinImage.sprite?.name,-6} {(c.Locked.activeSelf ? "locked " + c.TextPriceGold.text : "unlocked " + c.SkinStateText.text)}"
                + $" | red dot {OnOff(c.RedPointImage.gameObject.activeSelf)}{(c.SelectImage.activeSelf ? " | selected" : "")}");
        }
        Console.WriteLine($"player skin {Skin(scene.Player)} | preview skin {Skin(SkinPanel.Instance.SkinPlayerModel)}");
        Console.WriteLine($"player {scene.Player.transform.position} camera {scene.Camera.transform.position} path helper {scene.PathHelper.transform.position}");
        Console.WriteLine($"mover {scene.Mover.transform.localPosition} rotator {scene.Rotator.transform.localEulerAngles} rewinder {scene.Rewinder.transform.localEulerAngles}");
        Console.WriteLine($"hammer animator {OnOff(scene.Hammer.GetComponent<Animator>().enabled)} | alpha obstacle {Alpha(scene.Obstacle)} testalpha {Alpha(scene.Faded)}");
        Console.WriteLine("revive points " + string.Join(" ", RevivePositionControl.Instance.RevivePosition.Select(t => t.gameObject.name + t.position)));
    }

    static string Skin(GameObject model)
    {
        var material = model.GetComponent<Renderer>().sharedMaterial;
        // The material's name plus its _ColorHigh entry; the plain White material has only _Color,
        // so it prints the default colour.
        return material.name + " " + material.GetColor("_ColorHigh");
    }

    /// <summary>
    /// Reads the shared material's alpha with at least one and at most three decimals, for example
    /// 1.0 or 0.35.
    /// </summary>
    static string Alpha(GameObject go) => go.GetComponent<Renderer>().sharedMaterial.color.a.ToString("0.0##", CultureInfo.InvariantCulture);
}
