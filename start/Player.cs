// The player at the keyboard and the mouse: a line of text is typed into the focused input field
// and Enter is pressed the next frame; "<Escape>", "<F1>"... press that key; "<click NAME>" clicks
// the named object. A line waits until what it needs is there (a focused input field, the named
// object), or Patience seconds. What the player does runs inside the next frame, as Unity's input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
    const float Patience = 10f;

    string pending;
    float since;
    bool enterNext;
    bool acting;

    // Something is still to be done for the line taken last.
    public bool Busy => pending != null || enterNext || acting || Input.queuedFrames > 0;

    public void Take(string line, float now)
    {
        pending = line;
        since = now;
    }

    // Called after each frame: does the next step of the line when it can.
    public void Go(float now)
    {
        if (acting || Input.queuedFrames > 0)
        {
            return;
        }
        if (enterNext)
        {
            enterNext = false;
            Input.QueueKeyPress(KeyCode.Return);
            return;
        }
        if (pending == null)
        {
            return;
        }
        string line = pending;
        bool waited = now - since >= Patience;

        if (line.StartsWith("<click ") && line.EndsWith(">"))
        {
            string name = line.Substring(7, line.Length - 8).Trim();
            if (GameObject.Find(name) == null && !waited)
            {
                return;
            }
            pending = null;
            InNextFrame(() => Click(name));
        }
        else if (line.StartsWith("<") && line.EndsWith(">") && line.Length > 2)
        {
            pending = null;
            if (Enum.TryParse(line.Substring(1, line.Length - 2), true, out KeyCode key))
            {
                Input.QueueKeyPress(key);
            }
            else
            {
                Console.Error.WriteLine("start: no key named " + line);
            }
        }
        else
        {
            if (InputField.focused == null && !waited)
            {
                return;
            }
            pending = null;
            InNextFrame(() => TypeLine(line));
        }
    }

    // Runs the action during the next frame step, after Update, as Unity's event system does.
    void InNextFrame(Action action)
    {
        acting = true;
        Action once = null;
        once = () =>
        {
            PlayerLoop.hooks.Remove(once);
            acting = false;
            action();
        };
        PlayerLoop.hooks.Add(once);
    }

    void TypeLine(string line)
    {
        InputField field = InputField.focused;
        if (field == null)
        {
            Console.Error.WriteLine("start: no input field has the focus for: " + line);
            return;
        }
        field.text = line;
        field.MoveTextEnd(false);
        enterNext = true;
    }

    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Console.Error.WriteLine("start: nothing named " + name + " to click");
            return;
        }
        IPointerClickHandler handler = go.GetComponentInParent<IPointerClickHandler>();
        if (handler != null)
        {
            handler.OnPointerClick(new PointerEventData(EventSystem.current));
            return;
        }
        // What a scene wires through EventTrigger, or the mouse messages of a collider.
        bool clicked = false;
        foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(false))
        {
            if (mb.gameObject != go || !mb.isActiveAndEnabled)
            {
                continue;
            }
            foreach (string message in new[] { "OnMouseDown", "OnMouseUp", "OnPointerClick" })
            {
                MethodInfo m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
                    clicked = true;
                }
            }
        }
        if (!clicked)
        {
            Console.Error.WriteLine("start: " + name + " takes no click");
        }
    }
}
