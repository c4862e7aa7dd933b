/*
 * Hands out entity instances through one pool per template, creating that pool the first time a
 * template is seen. If no instance exists yet, the Instance getter creates a host GameObject
 * carrying this component, so callers never get null.
 */
using UnityEngine;
using System.Collections.Generic;

/// Manager_SceneObjects is Scene manager logic.
/// 场景对象管理器
public class Manager_SceneObjects : MonoBehaviour
{
    #region --字段--
    private static Manager_SceneObjects instance;


    /// <summary>
    /// Keyed by template reference, so two distinct templates never share a pool.
    /// </summary>
    Dictionary<AEntity, EntityManager> managers = new Dictionary<AEntity, EntityManager>();

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static Manager_SceneObjects Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject();
                go.name = "Manager_SceneObjects";
                instance = go.AddComponent<Manager_SceneObjects>();
            }
            return instance;
        }
    }
    #endregion
    #region --事件--
    #endregion
    #region --语言文字--
    #endregion
    #region --属性--

    #endregion
    #region --事件函数--
    #endregion
    #region --函数--
    #endregion



    public AEntity Creat(AEntity template, Transform root, Vector3 position, Vector3 angle)
    {
        if(!managers.ContainsKey(template))
        {
            managers.Add(template, new EntityManager(template));
        }
        // Passes the parent, position and angle to the template's EntityManager.
        return managers[template].Creat(root, position, angle);
    }
}
