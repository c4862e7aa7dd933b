/*
 * Spawns effects through one EntityManager per effect prefab and can throttle how often each
 * prefab spawns. The last spawn time is stored for each prefab, and the static Instance is
 * assigned in Awake.
 */
using UnityEngine;
using System.Collections.Generic;


public class Manager_Effect : MonoBehaviour
{
   private Dictionary<AEffect, EntityManager > effectManagers=new Dictionary<AEffect, EntityManager>();
    Dictionary<AEffect, float>  effect_time = new Dictionary<AEffect, float>();
    private static Manager_Effect instance;
    public static Manager_Effect Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// For a throttled prefab, a spawn is refused with null while less than Frequency_Max has
    /// passed. With Frequency_Max 0.5 and a last spawn at 10.0, a call at 10.3 returns null and a
    /// call at 10.6 spawns. The stamp starts at 0, so an early first call can also be refused.
    /// </summary>
    public AEffect Creat(AEffect id,Vector3 worldPosition,Vector3 angle)
    {
        if (!effectManagers.ContainsKey(id))
        {
            effectManagers.Add(id, new EntityManager(id));
            effect_time.Add(id, 0);
        }
        if(id.IsFrequencyControll)
        {
            if(Time.time-effect_time[id]<id.Frequency_Max)
            {
                return null;
            }
        }
        effect_time[id] = Time.time;
       return (AEffect)effectManagers[id].Creat(transform, worldPosition,angle);
    }
   /// <summary>
   /// Spawns at the origin and then reparents to root. It returns null when throttled.
   /// </summary>
   public AEffect Creat(AEffect id, Transform root)
    {
        AEffect effect = Creat(id,Vector3.zero,Vector3.zero);
        if (effect != null)
        {
            effect.transform.parent = root;
        }
        return effect;
    }
}
