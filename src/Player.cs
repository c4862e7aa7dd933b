/*
 * Player entity that drives its Movement and Weapen, dies on touching a PropObstacle unless
 * immune, and answers power-up actions through Reaction. PlaneInit computes weapon stats from the
 * plane table and save levels; FixedUpdate ramps speed with flight time; Update runs the death
 * countdown, tilts the model, sets Weapen.IsFiring from muzzle sweeps and counts immunity down.
 * Three seconds after death it raises OnLose and removes itself.
 */
using UnityEngine;

/// <summary> 玩家实体 </summary>
[RequireComponent(typeof(Rigidbody))]
public class Player : AEntity, IActionTarget
{
    /* 字段 */
    public GameEvent OnLose;

    [SerializeField]
    AudioClip boom;

    [SerializeField]
    AEffect boomEffect;

    [SerializeField]
    public GameObject powerUpItemEffect;
    [SerializeField]
    public GameObject speedUpItemEffect;
    [SerializeField]
    public GameObject immnueItemEffect;
    float speedtimer;

    /// <summary>
    /// isDeathed and deathDealy drive the death countdown in Update; Init and OnDeath both reset
    /// them.
    /// </summary>
    bool isDeathed = false;
    float deathDealy;

    /// <summary>
    /// Above 0 means immune; Update counts it down while above -2, which acts as the resting value.
    /// </summary>
    private float immnueDealy;
    private int planeId;

    [SerializeField]
    public Movement movement;
    Weapen weapen;
    GameObject model;
    int value;

    /// <summary>
    /// Accumulated flight time that sets the speed in FixedUpdate; it pauses during the death
    /// camera tween.
    /// </summary>
    internal float flyTimer;
    /* 属性 */

    private float ImmnueDealy
    {
        get { return immnueDealy; }
        set
        {
            // Immunity also boosts movement: any positive value applies the immune speed factor,
            // otherwise 1.
            Movement.speedUp = value > 0 ? GameDefine.immnueSpeedUp : 1f;
            // Once the countdown falls below -1, a second after immunity ends, its effect is
            // hidden.
            if (value < -1f)
            {
                if (immnueItemEffect.gameObject.activeInHierarchy)
                {
                    immnueItemEffect.gameObject.SetActive(false);
                }
            }
            immnueDealy = value;
        }
    }

    /// <summary> 操作状态 </summary>
    public bool IsMoventImmnue
    {
        get
        {
            return immnueDealy > 0;
        }
        set
        {
            // Writes the field directly, skipping the setter, so Movement.speedUp keeps whatever
            // factor it last had.
            if (!value)
                immnueDealy = -2;
            else
                ImmnueDealy = GameDefine.ItemUpKeepTime;
            // Turning the effect off first makes a repeat pickup re-activate it rather than leave
            // it untouched.
            if (immnueItemEffect.gameObject.activeInHierarchy)
            {
                immnueItemEffect.gameObject.SetActive(false);
            }
            immnueItemEffect.gameObject.SetActive(value);
        }
    }

    public int PlaneID
    {
        get
        {
            return planeId;
        }
    }

    /// <summary> 移动组件 </summary>
    [SerializeField]
    new public Movement Movement
    {
        get
        {
            return movement;
        }
    }

    /// <summary> 武器组件 </summary>
    public Weapen Weapen
    {
        get
        {
            if (!weapen) weapen = GetComponentInChildren<Weapen>();
            return weapen;
        }
    }

    /// <summary> 模型 </summary>
    public GameObject Model
    {
        get
        {
            // The model is child 0, the same child hidden in OnDeath and shown again in Init.
            if (!model) model = transform.GetChild(0).gameObject;
            return model;
        }
    }

    /* 方法 */
    void Awake()
    {
        // Replaces each prefab reference with an instance parented to the player, so later
        // SetActive calls act on these copies.
        powerUpItemEffect = GameObject.Instantiate(powerUpItemEffect, this.transform);
        speedUpItemEffect = GameObject.Instantiate(speedUpItemEffect, this.transform);
        immnueItemEffect = GameObject.Instantiate(immnueItemEffect, this.transform);
    }
    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        deathDealy = 0;
        isDeathed = false;
        IsMoventImmnue = false;
        Weapen.IsSpeedUp = false;
        Weapen.IsPowerUp = false;
        transform.GetChild(0).gameObject.SetActive(true);
        Movement.Speed = GameDefine.PlaneSpeed_Min;
    }

    /// <summary> 初始化实体 </summary>
    public void PlaneInit(int id)
    {
        planeId = id;

        // Reads the same table row three times; each rate scales its base stat as 1 + rate.
        var power = ((PlaneTable)TableManager.Instance.GetTableItem(Tables.Plane, id)).PowerRate;
        var rpm = ((PlaneTable)TableManager.Instance.GetTableItem(Tables.Plane, id)).SpeedRate;
        var rate = ((PlaneTable)TableManager.Instance.GetTableItem(Tables.Plane, id)).MoveRate;

        // With basicAtk 10, power level 2, promoteAtk 3 and PowerRate 0.5: (10 + 6) × 1.5 = 24.
        var cAtk = Mathf.RoundToInt((GameDefine.basicAtk + GameSave.Instance().PowerStrengthenLevel * GameDefine.promoteAtk) * (1 + power));
        var cRpm = (GameDefine.basicRpm + GameSave.Instance().SpeedStrengthenLevel * GameDefine.promoteRpm) * (1 + rpm);
        // Written to a static on GameDefine, so it is shared by anything that reads it.
        GameDefine.controllerrate = rate;

        Weapen.WeaponInit(cAtk, cRpm);
    }

    public void PlaneInit()
    {
        PlaneInit(planeId);
    }


    internal void StartWuDi()
    {
        IsMoventImmnue = true;
    }

    /// <summary> 飞机移动执行 </summary>
    protected virtual void FixedUpdate()
    {
        // While the death tween runs, the timer and speed ramp pause, but Movement.Update still
        // runs each step.
        if (!Manager_Game.Instance.cameraFollow.DeathTween)
        {
            //判断是否死亡信号，并暂停计时器
            flyTimer += Time.fixedDeltaTime;
            // Lerp clamps the fraction, so speed climbs linearly to PlaneSpeed_Max at
            // UpperLimit_Time and stays there; halfway in time gives the midpoint speed.
            Movement.Speed = Mathf.Lerp(GameDefine.PlaneSpeed_Min, GameDefine.PlaneSpeed_Max, flyTimer / GameDefine.UpperLimit_Time);
        }
        Movement.Update();
    }

    void OnCollisionEnter(Collision other)
    {
        SignCollider(other);
    }

    /// <summary> 碰撞体信号 </summary>
    void SignCollider(Collision other)
    {
        var obstacle = other.collider.GetComponentInParent<AEntity>();
        //判断碰撞到的是障碍物还是道具
        if (obstacle is PropObstacle)
        {
            // When immune, setting the obstacle's number to 0 runs its NumValue setter, which
            // destroys an obstacle whose number was positive.
            if (!IsMoventImmnue)
            {
                OnDeath();
            }
            else
            {
                (obstacle as PropObstacle).NumValue = 0;
            }
        }
    }

    void OnDeath()
    {
        Manager_Sound.Instance.PlayMusicSound(false);
        Manager_Game.Instance.cameraFollow.DeathTween = true;
        transform.GetChild(0).gameObject.SetActive(false);
        Manager_Sound.Instance.PlaySound(boom, transform.position);
        Manager_Effect.Instance.Creat(boomEffect, transform.position, Vector3.zero);
        deathDealy = 0;
        isDeathed = true;
        IsMoventImmnue = false;
        Weapen.IsSpeedUp = false;
        Weapen.IsPowerUp = false;
        Movement.Speed = 0f;
    }

    void Update()
    {
        if (isDeathed)
        {
            deathDealy += Time.deltaTime;
            // Three seconds after death, OnLose fires and the entity is removed; the return skips
            // the rest of this frame.
            if (deathDealy >= 3)
            {
                OnLose.Invoke();
                DestroyEntity();
                isDeathed = false;
                return;
            }
        }

        //模型机翼+武器面板
        UpdateModelTransform();

        // Keeps ticking past zero so the setter resets the speed factor at 0 and hides the effect
        // below -1; it stops once at or below -2.
        if (ImmnueDealy > -2)
            ImmnueDealy -= Time.deltaTime;
    }

    void UpdateModelTransform()
    {
        var currentVelocity = this.Movement.Velocity;
        var currentVelocityOffset = this.Movement.GetAllLocalVelocityChange();

        // An offset.y of 2 × SceneMoveRadius_Width maps to -90 degrees; angleH is applied about
        // the local x axis below.
        float angleH = -currentVelocityOffset.y / (2 * GameDefine.SceneMoveRadius_Width) * 90f;
        float angleV = -currentVelocityOffset.x / (2 * GameDefine.SceneMoveRadius_Hight) * 90f;
        // LerpAngle clamps its fraction to 0..1, so only a negative offset.y turns angleV toward
        // 180.
        angleV = Mathf.LerpAngle(angleV, 180, -currentVelocityOffset.y / (2 * GameDefine.SceneMoveRadius_Hight));
        // The z angle moves toward angleV by at most 180 degrees per second, then angleH is added
        // on top.
        Model.transform.localEulerAngles = Vector3.forward * Mathf.MoveTowardsAngle(Model.transform.localEulerAngles.z, angleV, 180f * Time.deltaTime);
        Model.transform.Rotate(Vector3.right * angleH, Space.Self);

        bool isFiring = false;

        foreach (var item in Weapen.muzzle)
        {
            // Sweeps a capsule of radius 1, PartZ long from each muzzle, over PartZ units; the gun
            // fires only while an obstacle lies in that reach.
            var rs = Physics.CapsuleCastAll(item.position, item.position + item.forward * GameDefine.PartZ, 1, item.forward, GameDefine.PartZ);
            foreach (var r in rs)
            {
                if (r.collider.GetComponentInParent<PropObstacle>() != null)
                {
                    isFiring = true;
                    break;
                }
            }
            // The search stops at the first obstacle hit by any muzzle.
            if (isFiring) break;
        }

        Weapen.IsFiring = isFiring;
    }

    /// <summary> 对象反馈 </summary>
    /// <param name="attributeName"> 属性名 </param>
    /// <param name="value"> 参数 </param>
    /// <returns>
    /// 只有在触发道具时才会触发反馈效果
    /// </returns>
    public bool Reaction(string attributeName, int value)
    {
        Debug.Log("触发道具" + attributeName);
        // The value is ignored and only the ID matters; true comes back only for the four power-up
        // IDs.
        switch (attributeName)
        {
            case ShootingPower.ActionID:
                {
                    Weapen.IsPowerUp = true;
                    return true;
                }
            case ShootingSpeed.ActionID:
                {
                    Weapen.IsSpeedUp = true;
                    return true;
                }
            case ShootingBurst.ActionID:
                {
                    Weapen.IsBurstBullet = true;
                    return true;
                }
            case MoventImmnue.ActionID:
                {
                    IsMoventImmnue = true;
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }

    /// <summary> 对象反馈(未启用) </summary>
    /// <param name="attributeName"> 属性名 </param>
    /// <param name="value"> 参数 </param>
    /// <returns>
    /// 值表示响应状态
    /// </returns>
    public bool Reaction(string attributeName, float value)
    {
        return false;
    }
}
