using System.Collections.Generic;
using UnityEngine;

/// <summary> 实体管理器: a pool of copies of one template entity </summary>
public class EntityManager
{
    /* 字段 */

    private AEntity template;

    /// <summary> Inactive entities handed back, ready for reuse </summary>
    private List<AEntity> pool = new List<AEntity>();

    /* 方法 */

    /// <param name="template"> 实体模板, a prefab or an inactive scene object </param>
    public EntityManager(AEntity template)
    {
        this.template = template;
    }

    /// <summary> 创建实体 at the pose of root </summary>
    /// <param name="root"> 父节点 </param>
    public AEntity Creat(Transform root)
    {
        return Creat(root, root.position, root.eulerAngles);
    }

    /// <summary> 创建实体 </summary>
    /// <param name="root"> 父节点 </param>
    /// <param name="position"> 世界坐标 </param>
    /// <param name="angle"> 世界欧拉角 </param>
    public AEntity Creat(Transform root, Vector3 position, Vector3 angle)
    {
        AEntity entity = null;
        // Entities destroyed with their scene while pooled are dropped.
        while (entity == null && pool.Count > 0)
        {
            entity = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        if (entity == null)
        {
            entity = Object.Instantiate(template, root);
        }
        else
        {
            // DestroyEntity detached it, so it goes back under root.
            entity.transform.parent = root;
        }
        entity.transform.position = position;
        entity.transform.eulerAngles = angle;
        entity.SetManager(this);
        entity.gameObject.SetActive(true);
        entity.Init();
        return entity;
    }

    /// <summary> 回收实体 </summary>
    /// <param name="entity"> 不再使用的实体 </param>
    public void Destory(AEntity entity)
    {
        entity.gameObject.SetActive(false);
        // An entity handed back twice is kept once.
        if (!pool.Contains(entity))
        {
            pool.Add(entity);
        }
    }
}
