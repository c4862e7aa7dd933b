using UnityEngine;

/// <summary> 实体</summary>
public class BodyUpdate : AEntity
{
    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        // Pooled instances are reused, so position is reset on each spawn.
        transform.position = Vector3.zero;
    }

    private void LateUpdate()
    {
    }
}
