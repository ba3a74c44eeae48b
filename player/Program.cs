// Stand-in for the Unity player: it builds the start scene, runs the frames and presses the buttons
// that the commands on standard input name, printing the forms under UIRoot after each command.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        new GameObject("GameEntry").AddComponent<GameEntry>();
        // One 0.1-second frame runs before any command is read, so Start and the first Update of
        // the entry's behaviours have already happened.
        EngineLoop.Frame(0.1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The line splits into at most two parts, so a form name or argument containing spaces
            // stays whole in words[1].
            string[] words = line.Trim().Split(' ', 2);
            // Blank lines are skipped and print nothing.
            if (words[0] == "")
            {
                continue;
            }
            if (words[0] == "wait")
            {
                // Seconds become 0.1-second frames, parsed with the invariant culture so "1.5"
                // reads the same in any locale: 1.5 / 0.1 gives 15 frames, and a result of zero or
                // less runs none.
                for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.1f); frames > 0; frames--)
                {
                    EngineLoop.Frame(0.1f);
                }
            }
            else if (words[0] == "open")
            {
                GameEntry.uIManager.OpenUIForm(words[1]);
            }
            else if (words[0] == "close")
            {
                GameEntry.uIManager.CloseUIForm(words[1]);
            }
            else
            {
                // Type.Method: a button press on the live component of that type.
                string[] call = words[0].Split('.');
                Type type = typeof(GameEntry).Assembly.GetType(call[0]);
                // Only a public method taking no parameters matches.
                MethodInfo method = type.GetMethod(call[1], Type.EmptyTypes);
                UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type);
                // A static method needs no live instance, so a null target is accepted for it.
                if (target == null && !method.IsStatic)
                {
                    Console.WriteLine("No live " + call[0] + " in the scene");
                    // Skipping the tree print leaves only the warning for this command.
                    continue;
                }
                method.Invoke(target, null);
            }
            PrintForms();
        }
    }

    private static void PrintForms()
    {
        Console.WriteLine("UIRoot");
        // The tree is printed depth first, two more spaces of indent per level.
        PrintChildren(GameObject.Find("UIRoot").transform, "  ");
    }

    private static void PrintChildren(Transform parent, string indent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            // Inactive objects are still printed, with their children, but marked "(off)".
            string text = child.activeSelf ? "" : " (off)";
            UILabel label = child.GetComponent<UILabel>();
            UISprite sprite = child.GetComponent<UISprite>();
            if (label != null)
            {
                // Each extra line of a multi-line label is indented four spaces past its node, so
                // it lines up under the node's name.
                text += ": " + label.text?.Replace("\n", "\n" + indent + "    ");
            }
            if (sprite != null)
            {
                // The fill prints with two decimals, for example 0.5 as "0.50".
                text += ": fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            }
            Console.WriteLine(indent + child.name + text);
            PrintChildren(child.transform, indent + "  ");
        }
    }
}
