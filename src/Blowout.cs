/*
 * Bullet whose hit damages every PropObstacle found by a sphere cast around it, each once, with
 * the power-scaled ATK, then removes itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 爆烈 </summary>
public class Blowout : Bullet
{
    /* 字段 */

    [Range(1f, 10f)]
    public float boomRadius;

    List<IActionTarget> obstacleList = new List<IActionTarget>();

    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        base.Init();
        // DoAction only adds to the list, so without this reset, targets found on an earlier run
        // would be hit again.
        obstacleList.Clear();
    }

    /// <summary> 造成伤害 </summary>
    /// <param name="target"> 目标 </param>
    public override void DoAction(IActionTarget target)
    {
        RaycastHit[] hits = Physics.SphereCastAll(transform.position, boomRadius, Vector3.forward, 3f);
        foreach (RaycastHit hit in hits)
        {
            IActionTarget temp = hit.collider.GetComponentInParent<PropObstacle>();
            // An obstacle with several colliders appears once, so it takes damage once.
            if (temp != null && !obstacleList.Contains(temp))
            {
                obstacleList.Add(temp);
            }
        }
        foreach (IActionTarget item in obstacleList)
        {
            new HitObstacle_Boom(ATK).DoAction(item);
        }
        DestroyEntity();
    }
}
