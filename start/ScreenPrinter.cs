// The screen: the text of the active Text and InputField components. Print writes a line
// "[object] text" for each text that appeared or changed, once it has held still for Settle
// seconds (a text typed letter by letter prints once, whole), or when it leaves the screen.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ScreenPrinter
{
    const float Settle = 0.2f;

    class Shown
    {
        public string name;
        public string printed = "";
        public string current;
        public float changedAt;
    }

    readonly TextWriter output;
    Dictionary<Component, Shown> shown = new Dictionary<Component, Shown>(ReferenceEqualityComparer.Instance);

    public ScreenPrinter(TextWriter output)
    {
        this.output = output;
    }

    // now: the game time played so far; final: print every text that has not held still yet.
    public void Print(float now, bool final = false)
    {
        var still = new Dictionary<Component, Shown>(ReferenceEqualityComparer.Instance);
        foreach (Text t in Object.FindObjectsOfType<Text>())
        {
            See(t, t.text, now, still);
        }
        foreach (InputField f in Object.FindObjectsOfType<InputField>())
        {
            See(f, f.text, now, still);
        }
        // What left the screen before it was printed.
        foreach (var gone in shown)
        {
            if (!still.ContainsKey(gone.Key))
            {
                Write(gone.Value);
            }
        }
        foreach (var s in still)
        {
            if (final || now - s.Value.changedAt >= Settle)
            {
                Write(s.Value);
            }
        }
        shown = still;
    }

    void See(Component c, string text, float now, Dictionary<Component, Shown> still)
    {
        if (!shown.TryGetValue(c, out Shown s))
        {
            s = new Shown { name = c.name, current = text, changedAt = now };
        }
        else if (s.current != text)
        {
            // A text replaced (not one growing letter by letter) was on the screen: print it.
            if (!text.StartsWith(s.current))
            {
                Write(s);
            }
            s.current = text;
            s.changedAt = now;
        }
        still[c] = s;
    }

    void Write(Shown s)
    {
        if (s.current == s.printed)
        {
            return;
        }
        s.printed = s.current;
        if (s.current.Trim().Length > 0)
        {
            output.WriteLine("[" + s.name + "] " + s.current.TrimEnd().Replace("\n", "\n    "));
        }
    }
}
