/*
 * Caches UI panels by name under this canvas, and opens, closes and orders them. Awake registers
 * every existing child by name and hides it; otherwise LoadUI instantiates a prefab from
 * Resources/UIRes on first request. GetUI activates a panel and sends it to the back of the
 * sibling order, while the onTop overload also adjusts text effects and can bring it to the front.
 * The touch helpers report whether a press, hold or release happened away from any UI element,
 * checking the mouse pointer and every touch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

class UIManager : MonoBehaviour
{

    #region --单例--
    /// <summary>
    /// Holds the first awakened instance.
    /// </summary>
    static UIManager instance;

    public static UIManager Instance
    {
        get
        {
            return instance;
        }
    }

    internal Canvas Canvas
    {
        // Looked up on every access, so a Canvas must be on this GameObject.
        get { return GetComponent<Canvas>(); }
    }
    #endregion


    Dictionary<string, GameObject> loadedUI = new Dictionary<string, GameObject>();

    void Awake()//Awake由系统自动调用
    {
        if (instance == null)
        {
            instance = this;
        }

        //生命周期问题
        for (int i = 0; i < transform.childCount; i++)
        {
            string name = transform.GetChild(i).gameObject.name;

            // Children sharing a name are registered only once, as whichever child transform.Find
            // returns first.
            if (!loadedUI.ContainsKey(name))
            {
                LoadUI(name);
                // Preloaded panels start hidden until GetUI opens them.
                CloseUI(name);
            }
        }
    }

    /// <summary>
    /// 载入Ui 并添加到已加载的UI中
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    UI_Base LoadUI(string name)
    {
        if (!loadedUI.ContainsKey(name))
        {
            GameObject res;
            // An existing child with this name takes priority over the prefab in Resources.
            if (transform.Find(name) == null)
            {
                res = Resources.Load<GameObject>("UIRes/" + name);
                if (res != null)
                {
                    res = GameObject.Instantiate(res, transform);
                    res.name = name;
                }
            }
            else
            {
                res = transform.Find(name).gameObject;
            }

            if (res != null)
            {
                loadedUI.Add(name, res);
            }
            else
            {
                // Nothing is cached when neither the child nor the prefab exists, so later calls
                // try to load again.
                return null;
            }
        }
        // Returns null when the panel has no UI_Base component, even though the panel is cached.
        return loadedUI[name].GetComponent<UI_Base>();
    }
    /// <summary>
    /// 获取UI界面
    /// </summary>
    /// <param name="name">UI名</param>
    /// <returns>返回脚本名 为nuull则 文件不存在, 无脚本则为UI_Base</returns>
    internal UI_Base GetUI(string name)
    {
        UI_Base ui = LoadUI(name);
        // Tells a missing panel apart from a panel without UI_Base, since both give a null ui.
        if (!loadedUI.ContainsKey(name))
            return null;

        if (!loadedUI[name].activeInHierarchy)
            loadedUI[name].SetActive(true);

        // Under a Canvas the first sibling is drawn first, so this panel sits behind the others.
        loadedUI[name].transform.SetAsFirstSibling();

        return ui;

    }

    internal bool IsOpened(string name)
    {
        try
        {
            // Unknown names raise KeyNotFoundException, which the catch turns into false.
            return loadedUI[name].activeInHierarchy;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// 获取UI界面
    /// </summary>
    /// <param name="name">UI名</param>
    /// <returns>返回脚本名 为nuull则 文件不存在, 无脚本则为UI_Base</returns>
    internal UI_Base GetUI(string name, bool onTop)
    {
        UI_Base ui = GetUI(name);
        if (!loadedUI.ContainsKey(name))
            return null;
        TextFit(ui);
        if (onTop)
            loadedUI[name].transform.SetAsLastSibling();
        return ui;
    }


    internal void CloseUI(string name)
    {
        Debug.Log("关闭ui----------" + name);
        if (loadedUI.ContainsKey(name))
        {
            Debug.Log("关闭ui-------111---" + name);
            loadedUI[name].gameObject.SetActive(false);
        }
    }




    /// <summary>
    /// 触摸到UI
    /// </summary>
    /// <returns></returns>
    internal bool TouchUI()
    {
        // Covers the mouse pointer; the loop then checks each touch by its finger id.
        bool touchUI = EventSystem.current.IsPointerOverGameObject();

        for (int i = 0; i < Input.touchCount; i++)
        {
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
            {
                touchUI = true;
                break;
            }
        }
        return touchUI;
    }


    /// <summary>
    /// 判断是否触发事件(不包括UI)
    /// </summary>
    internal bool IsTouchDownOutUI()
    {
        // && binds tighter than ||, so this is true on a mouse press or when the first touch has
        // just begun, provided no UI lies under the pointer or any touch.
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            if (!TouchUI())
            {
                return true;
            }
        }
        return false;
    }

    //重载触发事件判断
    internal bool IsTouchOutUI()
    {
        // Counts as a hold when the mouse button is down or the first touch is moving or
        // stationary.
        if (Input.GetMouseButton(0) ||
            Input.touchCount > 0 &&
            (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary))
        {
            if (!TouchUI())
            {
                return true;
            }

        }
        return false;
    }

    internal bool IsTouchUpOutUI()
    {
        if (Input.GetMouseButtonUp(0) || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled))
        {
            if (!TouchUI())
            {
                return true;
            }
        }
        return false;
    }


    void TextFit(UI_Base ui)
    {
        Shadow[] shadows = ui.GetComponentsInChildren<Shadow>(true);
        Outline[] outlines = ui.GetComponentsInChildren<Outline>(true);

        // Shadow and outline offsets depend on the device model. Other devices keep the prefab
        // values.
        if (SystemInfo.deviceModel.Contains("iPhone"))
        {
            foreach (var item in shadows)
            {
                item.effectDistance = new Vector2(0, -5);
            }
            foreach (var item in outlines)
            {
                item.effectDistance = new Vector2(5, 0);
            }
        }
        else if (SystemInfo.deviceModel.Contains("iPad"))
        {
            foreach (var item in shadows)
            {
                item.effectDistance = new Vector2(0, -2);
            }
            foreach (var item in outlines)
            {
                item.effectDistance = new Vector2(2, 0);
            }
        }
    }

    /// <summary>
    /// Shortens amounts above 10000 to thousands and amounts above 10000000 to millions, with two
    /// decimals. For example, 12346 becomes round(1234.6) / 100 = 12.35, shown as "12.35k";
    /// 25000000 becomes 25, shown as "25m"; amounts of 10000 or less are printed unchanged.
    /// </summary>
    internal string ToMoney(float money)
    {
        string unit = string.Empty;
        if (money > 10000000)
        {
            // Dividing by 10000 and then by 100 gives millions with two decimals.
            money = Mathf.Round(money / 10000) / 100;
            unit = "m";
        }
        else if (money > 10000)
        {
            money = Mathf.Round(money / 10) / 100;
            unit = "k";
        }
        return money + unit;
    }
}
