// Example host for the engine stand-in: turns typed commands into frames and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
    public static void Execute(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            if (words[0] == "wait" && words.Length == 2)
            {
                SceneHost.Run(Number(words[1]));
            }
            else if (words[0] == "tap" && (words.Length == 2 || words.Length == 3))
            {
                Tap(words[1], words.Length == 3 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 0);
            }
            else if (words[0] == "drag" && words.Length == 3)
            {
                Drag(Number(words[1]), Number(words[2]));
            }
            else if (words[0] == "drag" && words.Length == 4)
            {
                DragScroll(words[1], Number(words[2]), Number(words[3]));
            }
            else if (words[0] == "screen" && words.Length == 1)
            {
                PrintScreen();
            }
            else
            {
                Console.WriteLine("unknown command: " + line.Trim());
            }
        }
        catch (FormatException)
        {
            Console.WriteLine("bad number in: " + line.Trim());
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary> Frames in half a second at the game's frame rate. </summary>
    static int HalfSecond()
    {
        int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
        return Math.Max(1, Mathf.RoundToInt(rate * 0.5f));
    }

    /// <summary> Presses and releases on the n-th active Button or Toggle named name; the release clicks it. </summary>
    static void Tap(string name, int n)
    {
        List<Selectable> found = new List<Selectable>();
        foreach (Selectable s in SceneHost.FindAll<Selectable>(false))
        {
            if ((s is Button || s is Toggle) && s.gameObject.name == name)
            {
                found.Add(s);
            }
        }
        if (n < 0 || n >= found.Count)
        {
            Console.WriteLine("nothing to tap: " + name + (n > 0 ? " " + n : ""));
            return;
        }
        Selectable target = found[n];
        Vector3 p = target.transform.position;
        EventSystem.current.pointerOverUI = true;
        Input.Press(new Vector2(p.x, p.y));
        SceneHost.Frame();
        Input.Release();
        if (target && target.gameObject.activeInHierarchy)
        {
            if (target is Button button)
            {
                button.onClick.Invoke();
            }
            else
            {
                Toggle toggle = (Toggle)target;
                toggle.isOn = toggle.group != null ? true : !toggle.isOn;
            }
        }
        SceneHost.Frame();
        EventSystem.current.pointerOverUI = false;
    }

    /// <summary> Holds the mouse at the screen centre and moves it by dx, dy over half a second. </summary>
    static void Drag(float dx, float dy)
    {
        int frames = HalfSecond();
        Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Input.Press(start);
        SceneHost.Frame();
        for (int i = 1; i <= frames; i++)
        {
            Input.Move(start + new Vector2(dx, dy) * ((float)i / frames));
            SceneHost.Frame();
        }
        Input.Release();
        SceneHost.Frame();
    }

    /// <summary> The same gesture on the named scroll view, as OnBeginDrag, OnDrag each frame, OnEndDrag. </summary>
    static void DragScroll(string name, float dx, float dy)
    {
        ScrollRect scroll = null;
        foreach (ScrollRect s in SceneHost.FindAll<ScrollRect>(false))
        {
            if (s.gameObject.name == name)
            {
                scroll = s;
                break;
            }
        }
        if (scroll == null)
        {
            Console.WriteLine("nothing to drag: " + name);
            return;
        }
        int frames = HalfSecond();
        Vector2 step = new Vector2(dx / frames, dy / frames);
        Vector2 pos = new Vector2(scroll.transform.position.x, scroll.transform.position.y);
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.delta = step;
        EventSystem.current.pointerOverUI = true;
        Input.Press(pos);
        SceneHost.Frame();
        for (int i = 0; i < frames; i++)
        {
            pos += step;
            Input.Move(pos);
            data.position = pos;
            if (i == 0)
            {
                scroll.OnBeginDrag(data);
            }
            scroll.OnDrag(data);
            SceneHost.Frame();
        }
        Input.Release();
        scroll.OnEndDrag(data);
        SceneHost.Frame();
        EventSystem.current.pointerOverUI = false;
    }

    /// <summary> Each open panel with its active texts and buttons, then the plane's position. </summary>
    static void PrintScreen()
    {
        if (UIManager.Instance)
        {
            Transform canvas = UIManager.Instance.transform;
            for (int i = 0; i < canvas.childCount; i++)
            {
                Transform panel = canvas.GetChild(i);
                if (panel.gameObject.activeSelf)
                {
                    Console.WriteLine(panel.name);
                    PrintContents(panel);
                }
            }
        }
        Player player = Manager_Game.Instance ? Manager_Game.Instance.Player : null;
        if (player)
        {
            Vector3 p = player.transform.position;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "plane: ({0:0.0}, {1:0.0}, {2:0.0})", Round(p.x), Round(p.y), Round(p.z)));
        }
        else
        {
            Console.WriteLine("plane: none");
        }
    }

    /// <summary> Rounded to one decimal, without a negative zero. </summary>
    static double Round(float v)
    {
        return Math.Round(v, 1) + 0.0;
    }

    static void PrintContents(Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Text text = child.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                Console.WriteLine("  " + child.name + ": " + (text.text ?? "").Replace("\n", " "));
            }
            if (child.GetComponent<Button>() != null || child.GetComponent<Toggle>() != null)
            {
                Console.WriteLine("  [" + child.name + "]");
            }
            PrintContents(child);
        }
    }
}
