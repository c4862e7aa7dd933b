using UnityEngine;

/// <summary> 道具实体 </summary>
public abstract class AItem : AEntity
{
    /* 属性 */

    protected abstract bool Available { get; }

    /* 方法 */

    protected abstract void ItemEffect();

    /// <summary> 被获取 </summary>
    void OnDisable()
    {
        // Any deactivation, including a pool return, counts as a pickup when Available holds.
        TakeItem();
    }

    /// <summary> 检测是否满足道具获取条件 </summary>
    internal void TakeItem()
    {
        if (Available)
        {
            ItemEffect();
        }
    }
}
