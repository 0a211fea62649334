// The player at the keyboard and the mouse: a line of text is typed into the focused input field
// and Enter is pressed the next frame; "<Escape>", "<F1>"... press that key; "<click NAME>" clicks
// the named object. A line waits until what it needs is there (a focused input field, the named
// object that the mouse can reach) and the player has had the time to see it and type, or
// Patience seconds. What the player does runs inside the next frame, as Unity's input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
    const float Patience = 10f;
    // A person clicks or starts typing this long after the object shows or the field takes the
    // focus, and types this fast.
    const float Reaction = 1f;
    const float KeyTime = 0.1f;

    string pending;
    float since;
    bool enterNext;
    bool acting;
    InputField field;
    float focusedSince;
    GameObject target;
    float targetSince;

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
        if (InputField.focused != field)
        {
            field = InputField.focused;
            focusedSince = now;
        }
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
            GameObject go = Clickable(name);
            if (go != target)
            {
                target = go;
                targetSince = now;
            }
            if ((go == null || now - targetSince < Reaction) && !waited)
            {
                return;
            }
            target = null;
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
            bool typed = field != null && now - focusedSince >= Reaction + KeyTime * line.Length;
            if (!typed && !waited)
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
        InputField focused = InputField.focused;
        if (focused == null)
        {
            Console.Error.WriteLine("start: no input field has the focus for: " + line);
            return;
        }
        focused.text = line;
        focused.MoveTextEnd(false);
        enterNext = true;
    }

    // The active object of that name, if the mouse can reach it (no CanvasGroup above it
    // blocks the pointer).
    static GameObject Clickable(string name)
    {
        GameObject go = GameObject.Find(name);
        for (Transform t = go != null ? go.transform : null; t != null; )
        {
            CanvasGroup group = t.GetComponentInParent<CanvasGroup>();
            if (group == null)
            {
                break;
            }
            if (!group.blocksRaycasts)
            {
                return null;
            }
            t = group.transform.parent;
        }
        return go;
    }

    static void Click(string name)
    {
        GameObject go = Clickable(name);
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
