/*
 * Projectile that lives one second after Init and, on any collision, damages the hit entity if it
 * is an IActionTarget, spawns a hit effect and sound, then removes itself.
 */
using UnityEngine;

/// <summary> 子弹 </summary>
public class Bullet : ADamage
{
    /* 字段 */
    [SerializeField]
    AudioClip hit;
    [SerializeField]
    AEffect hitEffect;
    int atk = 10;
    public float power = 1f;

    float activeTime;
    Rigidbody _rigidbody;

    /* 属性 */

    public Rigidbody Rigidbody
    {
        get
        {
            if (!_rigidbody) _rigidbody = GetComponent<Rigidbody>();
            return _rigidbody;
        }
    }

    public int ATK
    {
        get
        {
            // Rounded up: atk 7 with power 1.1 gives 7.7, so 8.
            return Mathf.CeilToInt(atk * power);
        }
    }

    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        activeTime = 1f;
        Rigidbody.velocity = Vector3.zero;
    }

    public void BulletInit(int _atk)
    {
        atk = _atk;
    }

    void Awake()
    {

    }
    void OnCollisionEnter(Collision collision)
    {
        var entity = collision.collider.GetComponentInParent<AEntity>();
        if (entity is IActionTarget)
        {
            DoAction(entity as IActionTarget);
        }
        Manager_Effect.Instance.Creat(hitEffect, transform.position, Vector3.zero);
        Manager_Sound.Instance.PlaySound(hit, transform.position);

        DestroyEntity();
    }

    void Update()
    {
        // Counting only while positive makes the timeout call DestroyEntity once; a collision
        // before then removes the bullet earlier.
        if (activeTime > 0)
        {
            activeTime -= Time.deltaTime;
            if (activeTime <= 0)
            {
                DestroyEntity();
            }
        }
    }

    /// <summary> 造成伤害 </summary>
    /// <param name="target"> 目标 </param>
    public override void DoAction(IActionTarget target)
    {
        // Uses atk as set by BulletInit; power only enters through ATK.
        new HitObstacle(atk).DoAction(target);
    }
}
