using System.Collections.Generic;
using UnityEngine;

/// <summary> 炸弹道具 </summary>
/// <remarks>
/// 被摧毁时会立刻摧毁附近的所有障碍物
/// </remarks>
public class BlowPropObstacle : PropObstacle
{
    /* 字段 */
    bool used = false;
    List<IActionTarget> obstacleList = new List<IActionTarget>();

    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        base.Init();
        obstacleList.Clear();
        // Reset on reuse so each spawned bomb can blast once.
        used = false;
    }

     /// <summary> 销毁时触发 </summary>
    public override void OnObstacleDestroy()
    {
        // The base effect, sound and task event run on every call, but the blast only on the
        // first.
        base.OnObstacleDestroy();
        if (!used)
        {
            // Fixed 30-unit radius, swept 3 units forward, independent of Blowout's boomRadius.
            RaycastHit[] hits = Physics.SphereCastAll(transform.position, 30f, Vector3.forward, 3f);
            foreach (RaycastHit hit in hits)
            {
                var temp = hit.collider.GetComponentInParent<PropObstacle>();
                if (temp && temp != this && temp.NumValue > 0)
                {
                    // Maximum damage drops any positive number to zero or below, breaking each
                    // nearby obstacle; a nearby bomb chains its own blast.
                    new HitObstacle(int.MaxValue).DoAction(temp);
                }
            }
            // A chained blast cannot reach this bomb again, since its number is already spent.
            used = true;
        }
    }
}
