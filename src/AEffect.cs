/*
 * Effect entity that, once initialised, removes itself and raises OnFinish when its
 * EffectTimeTrigger finishes.
 */
using UnityEngine;
using System;
/// <summary> 特效实体 </summary>
public class AEffect : AEntity
{
    /* 字段 */
    public GameEvent OnFinish;

    [SerializeField]
    float frequency_Max;//每秒可召唤特效的最大个数

    /// <summary> 检查该特效的合理生成率 </summary>

    public Boolean IsFrequencyControll;

    /* 属性 */

    public float Frequency_Max
    {
        get
        {
            // Reciprocal of the per-second cap, i.e. seconds between spawns: 5 per second gives
            // 0.2.
            return 1 / frequency_Max;
        }
    }

    /* 方法 */

    public override void Init()
    {
        // Needs an EffectTimeTrigger on the same object; the entity goes back to its manager
        // before OnFinish listeners run.
        GetComponent<EffectTimeTrigger>().OnFinish = () =>
        {
            DestroyEntity();
            if (OnFinish != null)
            {
                OnFinish.Invoke();
            }
        };
    }
}
