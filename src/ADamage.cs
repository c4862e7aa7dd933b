using UnityEngine;

/// <summary> 伤害体 </summary>
public abstract class ADamage : AEntity, IAction
{
    /* 方法 */

    public abstract void DoAction(IActionTarget target);
}
