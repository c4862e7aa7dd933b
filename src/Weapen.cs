/*
 * Fires the player's bullets on a timer and runs the timed power and speed boosts. Update fires
 * while IsFiring is set, one volley every 60 / Rpm seconds, and counts down each active boost.
 * While their timers are positive, boosts scale attack and fire rate by GameDefine percentages,
 * and the owner's effect objects are shown or hidden as boosts start and end. WeaponInit supplies
 * the base attack and rate.
 */
using UnityEngine;
/// <summary>
/// 武器组件
/// 武器数值修改 射击频率、 射击产出
/// </summary>
public class Weapen : MonoBehaviour
{
	[SerializeField]AudioClip attackClip;
    public Transform[] muzzle;
    private bool isBurstBullet;
	private bool isFiring = true;
	public bool IsFiring{get{return isFiring;}set{isFiring=value;}}
	private float powerUpDealy;
	public float PowerUpDealy
	{
		get {return powerUpDealy;}
		set 
		{ 
			// Values below -1, such as the -2 written by IsPowerUp = false, hide the effect here,
			// and so does the timer running out.
			if (value < -1) 
			{
                if (PlayerSelf.powerUpItemEffect.gameObject.activeInHierarchy)
                {
                    
                    PlayerSelf.powerUpItemEffect.gameObject.SetActive(false);
                }
			}
			else if (powerUpDealy > 0 && value <= 0)
			{
				PlayerSelf.powerUpItemEffect.gameObject.SetActive(false);
			}
			powerUpDealy = value;
            
		}
	}
    public bool IsPowerUp
    {
        // The boost counts as active only while time remains, so the -2 written on cancel and any
        // value reached by counting past zero both read as off.
        get { return PowerUpDealy > 0; }
        set 
        {
            if (!value)
            {
                PowerUpDealy = -2;
            }
            else
            {
                PowerUpDealy = GameDefine.ItemUpKeepTime;
            }
            if (PlayerSelf.powerUpItemEffect.gameObject.activeInHierarchy)
            {
                PlayerSelf.powerUpItemEffect.gameObject.SetActive(false);

            }
            // Turning the effect off first makes Unity run its OnDisable and OnEnable again when
            // it was already shown, so a repeated pickup restarts it.
            PlayerSelf.powerUpItemEffect.gameObject.SetActive(value);
        }
    }
    private float speedUpDealy;
	public float SpeedUpDealy
	{
		get {return speedUpDealy;}
		set 
		{ 
			if (value < -1) 
			{
                if (PlayerSelf.speedUpItemEffect.gameObject.activeInHierarchy)
                {
                    PlayerSelf.speedUpItemEffect.gameObject.SetActive(false);
                }
			}
			else if (speedUpDealy > 0 && value <= 0)
			{
				PlayerSelf.speedUpItemEffect.gameObject.SetActive(false);
			}
			speedUpDealy = value;
			
		}
	}
    public bool IsSpeedUp
    {
        get { return SpeedUpDealy > 0; }
        set
        {
            if (!value)
            {
                SpeedUpDealy = -2;
            }
            else
            {
                SpeedUpDealy = GameDefine.ItemUpKeepTime;
            }
            if (PlayerSelf.speedUpItemEffect.gameObject.activeInHierarchy)
            {
                PlayerSelf.speedUpItemEffect.gameObject.SetActive(false);
            }
            PlayerSelf.speedUpItemEffect.gameObject.SetActive(value);
        }
    }
    private float burstDealy;
    public bool IsBurstBullet
    {
        get
        {
            return isBurstBullet;
        }
        set
        {
            burstDealy = GameDefine.ItemUpKeepTime;
            isBurstBullet = value;
        }
    }
    private float rpm;
	/// <summary>
	/// 获取武器射速
	/// </summary>
	public float Rpm
	{
		// Example: rpm 120 with ItemSpeedUpRange 50 gives 180 shots a minute, one every 0.33
		// seconds.
		get{return IsSpeedUp?rpm*(1+GameDefine.ItemSpeedUpRange/100f):rpm;}
	}
    private int bulletATK;
	/// <summary>
	/// 获取每发子弹的攻击力（与增益状态有关）
	/// </summary>
	public int BulletATK
	{
		// Example: attack 10 with ItemPowerUpRange 50 gives 15. Attack 3 gives 4.5, which
		// Mathf.RoundToInt rounds to the even 4.
		get{return IsPowerUp?Mathf.RoundToInt(bulletATK*(1+GameDefine.ItemPowerUpRange/100f)):bulletATK;}
	}
    Player player;
	/// <summary>
	/// 该武器拥有者
	/// </summary>
    Player PlayerSelf
    {
        get
        {
            if (!player)
            {
                player = this.GetComponentInParent<Player>();
            }
            return player;
        }
    }
	/// <summary>
	/// 子弹发射逻辑
	/// </summary>
	public void ShotBullet()
	{
		var parentRig = this.GetComponentInParent<Rigidbody>();
		foreach (Transform role in muzzle)
		{
            // Burst mode overrides the saved bullet choice with bullet type 1.
            int typeid=(IsBurstBullet)?1:GameSave.Instance().CurrentBulletID;
			var bullet = (Bullet)Manager_Damage.Instance.CreatDamage(typeid);
			bullet.BulletInit( BulletATK);
 			// Moves the spawn ahead along the weapon's forward by one frame of the parent's
 			// forward speed, so the bullet starts where the muzzle will be after this frame's
 			// movement.
 			bullet.transform.position = role.position + this.transform.InverseTransformDirection(parentRig.velocity).z*this.transform.forward * Time.deltaTime;
            // Aims at a point ShootingRange along the muzzle, shifted by a random vector in the
            // world XY plane whose length runs up to ShootingOffset.
            bullet.transform.LookAt(role.position + role.forward * GameDefine.ShootingRange + Quaternion.Euler(0, 0, Random.Range(0, 360)) * Vector3.right * Random.Range(0, GameDefine.ShootingOffset));
            // Launch speed is 100 along the aim plus the parent's velocity, applied as an instant
            // velocity change.
            bullet.Rigidbody.AddForce(100 * bullet.transform.forward+ parentRig.velocity, ForceMode.VelocityChange);

        }

        Manager_Sound.Instance.PlaySound (attackClip,this.transform.position);
    }   
	/// <summary>
	/// 武器初始化
	/// </summary>
	/// <param name="_atk">_atk.</param>
	/// <param name="_rpm">_rpm.</param>
	public void WeaponInit(int _atk,float _rpm)
	{
		bulletATK = _atk;
		rpm = _rpm;
    }
    float timedealy;
    private void Update()
    {
		if (IsFiring)
			Attack();
		ItemCoolDown();
    }
    void Attack()
    {
        // timedealy starts at 0, so the first Update with firing on shoots at once. A zero Rpm
        // makes the gap float infinity, and no later shot fires.
        timedealy -= Time.deltaTime;
        if (timedealy<=0)
        {
            timedealy = 60 / Rpm;
            ShotBullet();
        }
    }
	void ItemCoolDown()
	{
		if (IsSpeedUp)
		{
			// Counting down past zero lands just below it, for example at -0.01, and the setter's
			// second branch then hides the effect.
			SpeedUpDealy-=Time.deltaTime;
		}
		if (IsPowerUp)
		{
			PowerUpDealy-=Time.deltaTime;
		}
	}
	public void ShowBlow(Vector3 pos)
	{
	}
	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		foreach (Transform role in muzzle)
		{
			Gizmos.DrawLine(role.position, role.position + role.forward *500);
		}
	}
}
