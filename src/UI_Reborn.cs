/*
 * A revive prompt whose two buttons each run their callback once and then clear it. While the
 * prompt is shown, a timer restarted in OnEnable drives a three-second cycle of paired left and
 * right elements.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UI_Reborn : UI_Base
{
    public GameEvent reborn;
    public GameEvent noReborn;
    [SerializeField] Button rebornBtn;
    [SerializeField] Button noRebornBtn;
    [SerializeField] GameObject[] tween_lift; 
    [SerializeField] GameObject[] tween_right;



    float nowTime;
    int nowvalue;


    /// <summary>
    /// This acts only when the whole second changes: at 1 the first element of each side appears,
    /// at 2 the second, and at 3, 6 and so on all are hidden, so the cycle repeats.
    /// </summary>
    int NowValue
    {
        set
        {
            if (nowvalue != value)
            {
                nowvalue = value;
                if (nowvalue % 3 == 0)
                {
                    foreach (var item in tween_lift)
                    {
                        item.SetActive(false);
                    }
                    foreach (var item in tween_right)
                    {
                        item.SetActive(false);
                    }
                }
                else
                {
                    tween_lift[nowvalue % 3 - 1].SetActive(true);
                    tween_right[nowvalue % 3 - 1].SetActive(true);
                }
            }
        }
    }


    private void Awake()
    {
        rebornBtn.onClick.AddListener(OnRebornBtnClick);
        noRebornBtn.onClick.AddListener(OnNoRebornBtnClick);
    }

    private void OnEnable()
    {
        nowTime = 0.0f;
    }

    void OnRebornBtnClick()
    {
        if (reborn != null)
        {
            reborn();
            reborn = null;
        }
    }
    void OnNoRebornBtnClick()
    {
        if (noReborn != null)
        {
            noReborn();
            noReborn = null;
        }
    }

    private void Update()
    {
        // Elapsed seconds are floored, so the setter makes its change once per second.
        nowTime += Time.deltaTime;

        NowValue = Mathf.FloorToInt(nowTime);
    }
}
