/*
 * Obstacle that, once its number is set to zero or below, applies one randomly chosen power-up to
 * the game's Player and reports a special-prop collection to the daily tasks. Init hides every
 * body, then picks an action and shows its matching body.
 */
using UnityEngine;

/// <summary> 辅助道具 </summary>
public class AuxiliaryProp : PropObstacle
{
    /* 字段 */
    [SerializeField]
    Transform[] Bodys;
    IAction currentAction;

    /* 属性 */

    /// <summary> 道具数字 </summary>
    public override int NumValue
    {
        get
        {
            return base.NumValue;
        }
        set
        {
            base.NumValue = value;
            // Checked after the base setter runs, so it fires on any set that leaves the number at
            // zero or below.
            if (NumValue <= 0) ItemEffect();
        }
    }

    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        foreach (var item in Bodys)
        {
            item.gameObject.SetActive(false);
        }
        // The int overload excludes its upper bound, so the roll is 1, 2 or 3; Bodys needs at
        // least three entries, and its order differs from the case order.
        switch (UnityEngine.Random.Range(1, 4))
        {
            case 1:
                {
                    currentAction = new ShootingPower();
                    Bodys[1].gameObject.SetActive(true);
                }
                break;
            case 2:
                {
                    currentAction = new ShootingSpeed();
                    Bodys[0].gameObject.SetActive(true);
                }
                break;
            case 3:
                {
                    currentAction = new MoventImmnue();
                    Bodys[2].gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    /// <summary> 道具效果 </summary>
    protected void ItemEffect()
    {
        if (Manager_Game.Instance.Player)
        {
            currentAction.DoAction(Manager_Game.Instance.Player);
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_CollecSpecialProp(1));
        }
    }
}
