using UnityEngine;

/// <summary> 实体 </summary>
public abstract class AEntity : MonoBehaviour
{
    /* 字段 */

    private EntityManager entityManager;

    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public abstract void Init();

    /// <summary> 销毁该实体 </summary>
    public void DestroyEntity()
    {
        // Detaching first keeps a pooled entity from being carried along or destroyed with its
        // former parent.
        transform.parent = null;
        // Requires SetManager to have been called; otherwise entityManager is null here.
        entityManager.Destory(this);
    }

    /// <summary> 设置实体管理器 </summary>
    /// <param name="manager"> 实例化的实体管理器 </param>
    public void SetManager(EntityManager manager)
    {
        entityManager = manager;
    }

    /// <summary> 获取实体管理器 </summary>
    public EntityManager GetManager()
    {
        return entityManager;
    }
}
