/*
 * Creates player planes from entity pools kept per plane ID. On first access, the pool table is
 * built from every ID in the plane table, each pool wrapping the Player component on that row's
 * model. Creat takes an instance from the pool for the given ID, initialises it with that ID and
 * raises OnCreatPlayer.
 */
using System.Collections.Generic;
using UnityEngine;

/// 玩家管理器
public class Manager_Player : MonoBehaviour
{
    #region --字段--
    private static Manager_Player instance;
    #endregion
    #region --事件--
    /// <summary>
    /// «- «»» 创建任意玩家时触发 «-
    /// </summary>
    internal GameEvent OnCreatPlayer;
    /// <summary>
    /// «- «»» 销毁任意玩家时触发 «-
    /// </summary>
    internal GameEvent OnDestroyplayer;
    #endregion
    #region --语言文字--
    #endregion
    #region --属性--
    Dictionary<int, EntityManager> managers;

    /// <summary>
    /// Filled only once, so IDs added to the table afterwards are not picked up.
    /// </summary>
    internal Dictionary<int, EntityManager> Managers
    {
        get
        {
            if (managers == null)
            {
                managers = new Dictionary<int, EntityManager>();
                foreach (int id in TableManager.Instance.GetTableIDs(Tables.Plane))
                {
                    GameObject t = ((PlaneTable)TableManager.Instance.GetTableItem(Tables.Plane, id)).model;
                    Player p = t.GetComponent<Player>();
                    managers.Add(id, new EntityManager(p));
                }
            }
            return managers;
        }
    }
    public static Manager_Player Instance { get { return instance; } }
    #endregion
    #region --事件函数--

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    #endregion
    #region --函数--


    public Player Creat(int id, Vector3 startPosition, Vector3 startRotation)
    {
        // An ID missing from the plane table makes this lookup throw KeyNotFoundException.
        Player p = (Player)Managers[id].Creat(transform, startPosition, startRotation);
        p.PlaneInit(id);
        if (OnCreatPlayer != null)
            OnCreatPlayer();
        return p;
    }
    public Player Creat(int id, Vector3 startPosition, Vector3 startRotation,Transform tf)
    {
        // Reparents after creation, so PlaneInit and OnCreatPlayer both run before the move to tf.
        Player p = Creat(id, startPosition, startRotation);
        p.transform.SetParent(tf);
        return p;
    }
    #endregion
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
