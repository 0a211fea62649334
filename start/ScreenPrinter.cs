// The screen: the text of the active Text and InputField components. Each Print writes a line
// "[object] text" for every text that appeared or changed since the last Print.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ScreenPrinter
{
    readonly TextWriter output;
    Dictionary<Component, string> shown = new Dictionary<Component, string>(ReferenceEqualityComparer.Instance);

    public ScreenPrinter(TextWriter output)
    {
        this.output = output;
    }

    public void Print()
    {
        var now = new Dictionary<Component, string>(ReferenceEqualityComparer.Instance);
        foreach (Text t in Object.FindObjectsOfType<Text>())
        {
            Show(t, t.text, now);
        }
        foreach (InputField f in Object.FindObjectsOfType<InputField>())
        {
            Show(f, f.text, now);
        }
        shown = now;
    }

    void Show(Component c, string text, Dictionary<Component, string> now)
    {
        now[c] = text;
        if (text.Trim().Length == 0 || (shown.TryGetValue(c, out string before) && before == text))
        {
            return;
        }
        output.WriteLine("[" + c.name + "] " + text.TrimEnd().Replace("\n", "\n    "));
    }
}
