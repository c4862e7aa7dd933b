/*
 * Creates damage entities through one EntityManager per id, built lazily from a serialized prefab
 * list. Ids can be preconfigured from the assets list with a set bullet power, and the static
 * Instance is assigned in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
public class Manager_Damage : MonoBehaviour
{
    private Dictionary<int, EntityManager> damageManager = new Dictionary<int, EntityManager>();
    static Manager_Damage instance;
    [SerializeField]List<ADamage> bullet;
    [SerializeField]List<ADamage> assets;
    public static Manager_Damage Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Only the first registration of an id takes effect. It clones assets[type] inactive under
    /// this object, sets its Bullet power, and uses that clone as the template.
    /// </summary>
    public void LoadConfig( int id,int type,float power,float effectRate)
    {
        if (!damageManager.ContainsKey(id))
        {

            GameObject obj= Instantiate(assets[type].gameObject, transform) ;
            obj.SetActive(false);
            Bullet _bullet = obj.GetComponent<Bullet>();
            _bullet.power = power;
            damageManager.Add(id, new EntityManager(_bullet));
        }
    }
    /// <summary>
    /// If LoadConfig registered this id earlier, its configured clone is used; otherwise bullet[id]
    /// becomes the template. For example, LoadConfig(5, 2, ...) followed by CreatDamage(5) spawns
    /// copies of assets[2].
    /// </summary>
    public AEntity CreatDamage(int id)
    {
        if (!damageManager.ContainsKey(id))
        {
            damageManager.Add(id, new EntityManager(bullet[id]));
        }
        return damageManager[id].Creat(transform);
    }

    public AEntity CreatDamage(int id,Vector3 pos,Vector3 angle)
    {
        if (!damageManager.ContainsKey(id))
        {
            damageManager.Add(id, new EntityManager(bullet[id]));
        }
        return damageManager[id].Creat(transform,pos,angle);
    }
}
