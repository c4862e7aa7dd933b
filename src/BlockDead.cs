using UnityEngine;

/// <summary> 阻碍实体 </summary>
public class BlockDead : PropObstacle
{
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
            // Mirrors the base setter, but without text updates or score, so a dead block never
            // adds points.
            if (numValue != value)
            {
                if (numValue > 0 && value <= 0)
                {
                    OnObstacleDestroy();
                    DestroyEntity();
                }
                numValue = value;
            }
        }
    }

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        base.Init();
        // Starts at the maximum so ordinary hits cannot bring it to zero; only a direct assignment
        // of zero or less, as an immune player does, destroys it.
        NumValue = int.MaxValue;
    }

    /// <summary> 销毁时触发 </summary>
    public override void OnObstacleDestroy()
    {
        base.OnObstacleDestroy();
    }

    /// <summary> 对象反馈(未启用) </summary>
    /// <param name="attributeName"> 属性名 </param>
    /// <param name="value"> 参数 </param>
    /// <returns>
    /// 值表示响应状态
    /// </returns>
    public override bool Reaction(string attributeName, int value)
    {
        // Ignores every action, so bullets and blasts never damage this block.
        return false;
    }

    /// <summary> 对象反馈(未启用) </summary>
    /// <param name="attributeName"> 属性名 </param>
    /// <param name="value"> 参数 </param>
    /// <returns>
    /// 值表示响应状态
    /// </returns>
    public override bool Reaction(string attributeName, float value)
    {
        return false;
    }
}
