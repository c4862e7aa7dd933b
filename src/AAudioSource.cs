/*
 * Audio entity whose Source getter finds and caches the AudioSource on first use; Init does
 * nothing.
 */
using UnityEngine;

/// <summary> 语音实体 </summary>
public class AAudioSource : AEntity
{
    /* 字段 */

    AudioSource source;

    [SerializeField]
    float frequency_Max;

    /* 属性 */

    public AudioSource Source
    {
        get
        {
            if (!source) source = GetComponent<AudioSource>();
            return source;
        }
    }

    public float Frequency_Max
    {
        get
        {
            // Reciprocal of the serialized value, so 4 gives 0.25 and zero gives infinity.
            return 1 / frequency_Max;
        }
    }

    /* 方法 */

    public override void Init()
    {

    }
}
