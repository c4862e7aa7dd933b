/*
 * Drives a selection screen where unlocked achievement rewards become the player's plane or
 * bullet. Awake clones one button per Achievement id into a plane list (id 0 or above) or a bullet
 * list (negative id) and records each by id. Init must come later, since it reads those records to
 * mark each button Locked with a progress fill, UnSelect, or Selected. A completed button writes
 * its RewardID into GameSave, while an incomplete one opens the task detail. A two-page horizontal
 * scroll snaps to a page through the toggles, their listeners and Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class UI_Choice : UI_Base
{
    [SerializeField] Toggle[] childToggles;
    [SerializeField] ScrollRect planeScroll;
    [SerializeField] ScrollRect bulletScroll;
    [SerializeField] public ScrollRect switchScroll;

    [SerializeField] Button exitBtn;
    private GameEvent OnExit;

    /// <summary>
    /// Set outside this class; while true, Update waits for the switch scroll to slow down and then
    /// snaps it to the nearest page.
    /// </summary>
    public bool isAline;
    /// <summary>
    /// While true, Update eases the switch scrollbar toward currentSelect each frame.
    /// </summary>
    public bool isClickAline;

    /// <summary>
    /// Scrollbar positions of the pages, one per toggle index, filled by GridFit.
    /// </summary>
    private float[] values;

    public float currentSelect;

    //记录按钮
    private Dictionary<int, Button> planeDicts = new Dictionary<int, Button>();
    private Dictionary<int, Button> bulletDicts = new Dictionary<int, Button>();
    int gridCount = 2;
    private void Awake()
    {
        GridFit();
        GridInit();
        exitBtn.onClick.AddListener(OnCloseClick);
    }

    public void Init(GameEvent action)
    {
        OnExit = action;

        UpdateTaskInfo();
        // Turning the first toggle on runs its listener, which starts the eased scroll toward page
        // value 0.
        childToggles[0].isOn = true;

        ManagerChoice_Scene.Instance.ResetAllTransform();
    }

    /// <summary>
    /// 调整背景和间距适应
    /// </summary>
    private void GridFit()
    {
        values = new float[gridCount];
        values[0] = 0;
        values[gridCount - 1] = 1;
        // With gridCount of 2 this loop does not run, leaving values as {0, 1}; a count of 3 would
        // give {0, 0.5, 1}.
        for (int i = 1; i <= gridCount - 2; i++)
        {
            values[i] = 1f / (gridCount - 2) * i;
        }

        for (int i = 0; i < childToggles.Length; i++)
        {
            int index = i;
            childToggles[i].onValueChanged.AddListener((result) =>
           {
               if (result) { isClickAline = true; currentSelect = values[index]; }
           });
        }

        var childs = transform.GetComponentsInChildren<GridLayoutGroup>(true);
        // The content is two screens wide, so the switch scroll holds two full-width pages to
        // match gridCount.
        switchScroll.content.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2 * Screen.width);

        foreach (var child in childs)
        {
            float max = transform.Find("ScrollShow").GetComponent<RectTransform>().anchorMax.x;
            float min = transform.Find("ScrollShow").GetComponent<RectTransform>().anchorMin.x;

            // The grid width is the fraction of screen width covered by the ScrollShow anchors,
            // e.g. anchors 0.05 to 0.95 on a 1000 pixel screen give 900.
            float width = (max - min) * Screen.width;
            Debug.Log("width:     " + width);

            // Cells are a third of that width, with height in the ratio 412 to 334; for 900 that
            // is 300 by about 370, with spacing 75 and top and bottom padding of 47 (900/19
            // rounded).
            child.cellSize = new Vector2(width * (5.0f / 15.0f), width * (5.0f / 15.0f) * (412.0f / 334.0f));

            child.spacing = new Vector2(0, width / 12);
            child.padding.top = Mathf.RoundToInt(width / 19);
            child.padding.bottom = Mathf.RoundToInt(width / 19);
        }
    }


    void GridInit()
    {
        var ids = TableManager.Instance.GetTableIDs(Tables.Achievement);

        foreach (var id in ids)
        {
            int num = ((TaskTable)TableManager.Instance.GetTableItem(Tables.Achievement, id)).RewardID;

            Button bt = null;
            //飞机
            if (id >= 0)
            {
                // The first child of each list content acts as the template; every clone is
                // activated below.
                bt = Instantiate(planeScroll.content.GetChild(0).gameObject, planeScroll.content).GetComponent<Button>();
                // The plane picture is the target texture of the camera stored under the reward
                // id.
                bt.GetComponent<SelectBtnClick>().SetPlaneImg(ManagerChoice_Scene.Instance.planecamerasDict[num].targetTexture);
                planeDicts.Add(id, bt);
            }
            else if (id < 0)//子弹
            {
                bt = Instantiate(bulletScroll.content.GetChild(0).gameObject, bulletScroll.content).GetComponent<Button>();

                bt.GetComponent<SelectBtnClick>().SetPlaneImg(((BulletTable)TableManager.Instance.GetTableItem(Tables.Bullet, num)).BulletTexture);
                bulletDicts.Add(id, bt);
            }
            bt.gameObject.SetActive(true);
            // Both bt and id are declared inside the loop, so each listener passes its own button
            // and id.
            bt.onClick.AddListener(() =>
            {
                OnButtonClick(id, bt);
            });
        }
    }


    /// <summary>
    /// 更新任务信息
    /// </summary>
    void UpdateTaskInfo()
    {
        var dicts = Manager_DailyTask.Instance().GetTaskList();
        foreach (var item in dicts)
        {
            //完成
            if (item.Value.GetIsComplete())
            {
                if (planeDicts.ContainsKey(item.Key))
                {
                    planeDicts[item.Key].GetComponent<SelectBtnClick>().SelectType = SelectType.UnSelect;
                }
                else
                {
                    bulletDicts[item.Key].GetComponent<SelectBtnClick>().SelectType = SelectType.UnSelect;
                }
            }
            else
            {
                ITask task = Manager_DailyTask.Instance().GetTaskList()[item.Key];
                // The fill is the current event value over the target, e.g. 3 of 10 gives 0.3.
                float progress = (float)((ATask_Daily)task).GetNowEvent().EventValue / task.GetEvent().EventValue;
                if (planeDicts.ContainsKey(item.Key))
                {
                    planeDicts[item.Key].GetComponent<SelectBtnClick>().SelectType = SelectType.Locked;
                    planeDicts[item.Key].GetComponent<SelectBtnClick>().progress.fillAmount = progress;

                }
                else
                {
                    bulletDicts[item.Key].GetComponent<SelectBtnClick>().SelectType = SelectType.Locked;
                    bulletDicts[item.Key].GetComponent<SelectBtnClick>().progress.fillAmount = progress;

                }
            }
            //当前状态
            int num = ((TaskTable)TableManager.Instance.GetTableItem(Tables.Achievement, item.Key)).RewardID;
            // The Selected state is applied after the lock state, so the reward currently equipped
            // overrides it; the bullet match is checked before the plane match.
            if (num == GameSave.Instance().CurrentBulletID && bulletDicts.ContainsKey(item.Key))
            {
                bulletDicts[item.Key].GetComponent<SelectBtnClick>().SelectType = SelectType.Selected;
            }
            else if (num == GameSave.Instance().CurrentPlaneID && planeDicts.ContainsKey(item.Key))
            {
                planeDicts[item.Key].GetComponent<SelectBtnClick>().SelectType = SelectType.Selected;
            }
        }
    }

    private void OnButtonClick(int _id, Button btn)
    {
        if (Manager_DailyTask.Instance().GetTaskList()[_id].GetIsComplete())
        {
            int nextId = ((TaskTable)TableManager.Instance.GetTableItem(Tables.Achievement, _id)).RewardID;
            //子弹
            if (_id < 0)
            {
                GameSave.Instance().CurrentBulletID = nextId;
            }
            else
            {
                GameSave.Instance().CurrentPlaneID = nextId;
                // The new plane is spawned where the old one stood, or at the origin when there is
                // no player.
                var pos = Manager_Game.Instance.Player ? Manager_Game.Instance.Player.transform.position : Vector3.zero;
                Manager_Game.Instance.Player = Manager_Player.Instance.Creat(GameSave.Instance().CurrentPlaneID, pos, Vector3.zero);
            }

            // This refresh drops the old pick back to UnSelect and shows the new one as Selected.
            UpdateTaskInfo();
            UI_Info info = UIManager.Instance.GetUI("UI_Info", true) as UI_Info;
            info.ShowInfo(btn.transform.position, _id);
        }
        else//弹出详情
        {
            (UIManager.Instance.GetUI("UI_Task", true) as UI_Task).ShowTask(_id);
        }

        ManagerChoice_Scene.Instance.ResetAllTransform();
    }

    void OnCloseClick()
    {
        // The exit callback runs at most once per Init, because it is cleared after the call.
        if (OnExit != null)
        { OnExit(); OnExit = null; }
    }

    private void Update()
    {
        if (isAline)
        {
            //Release操作
            if (Mathf.Abs(switchScroll.velocity.x) < 500f)
            {
                GetHorizontalBarValue(switchScroll.horizontalScrollbar.value);
                isAline = false;
            }
        }
        if (isClickAline)
        {
            // Each frame covers 10 percent of the remaining gap; once within 0.01 the value jumps
            // to the target and easing stops.
            switchScroll.horizontalScrollbar.value = Mathf.Lerp(switchScroll.horizontalScrollbar.value, currentSelect, 0.1f);
            if (Mathf.Abs(switchScroll.horizontalScrollbar.value - currentSelect) < 0.01f)
            {
                switchScroll.horizontalScrollbar.value = currentSelect;
                isClickAline = false;
            }
        }
        // The currently equipped plane model spins about world up at 30 degrees per second.
        ManagerChoice_Scene.Instance.planesDict[GameSave.Instance().CurrentPlaneID].Rotate(Vector3.up * Time.deltaTime * 30, Space.World);
    }


    /// <summary>
    /// 获取对应Toggle
    /// </summary>
    /// <param name="nowValue"></param>
    private void GetHorizontalBarValue(float nowValue)
    {
        // 2^31 serves as a starting distance larger than any scrollbar gap.
        float minDistance = Mathf.Pow(2, 31);
        for (int i = 0; i < values.Length; i++)
        {
            if (Mathf.Abs(nowValue - values[i]) < minDistance)
            {
                minDistance = Mathf.Abs(nowValue - values[i]);
                // Each closer match turns its toggle on, and that toggle's listener overwrites
                // currentSelect, so the nearest page wins; with values {0, 1} and 0.7, index 0 is
                // set first and index 1 last, giving 1.
                childToggles[i].isOn = true;
            }
        }
        isClickAline = true;
    }
}
