/*
 * Drives the player's Rigidbody. Each velocity update sets forward speed from the throttle and
 * pushes the body toward a target point on a rectangle sized by the scene move radii. Input comes
 * from the controller when one is set and from a fixed order otherwise. Rotation, acceleration and
 * velocity-limit values from the base class are all reported as zero.
 */
using UnityEngine;
using System;
[Serializable]
public class Movement : AMovement {	

    float speed;

	public Action<Vector3> modelCallBack;
    public float accelerate = 10;
	public float speedUp = 1;

   
	/// <summary>
	/// 旋转速率限制
	/// </summary>
	/// <value>The max local velocity.</value>
    public override Vector3 MaxLocalVelocity 
	{
		get 
		{
			return Vector3.zero;
		}
	}
    /// <summary>
    /// 移动速率偏移基础值
    /// </summary>
    /// <value>The velocity rate.</value>
    protected override Vector3 VelocityRate
    {
        get
        {
            return Vector3.zero;
        }
    }
    /// <summary>
    /// 加速度
    /// </summary>
    /// <value>The accelerate.</value>
    protected override Vector3 Accelerate
    {
        get
        {
            return Vector3.zero;
        }
    }
    /// <summary>
    /// 减速度
    /// </summary>
    /// <value>The decelerate.</value>
    protected override Vector3 Decelerate
    {
        get
        {
            return Vector3.zero;
        }
    }
	/// <summary>
	/// 旋转方向
	/// </summary>
	/// <value>The turn order.</value>
    internal override Vector3 TurnOrder 
	{
		get 
		{
			return Vector3.zero;
		}
	}
	/// <summary>
	/// 移动方向
	/// </summary>
	/// <value>The move order.</value>
    internal override Vector3 MoveOrder 
	{
		get {
            // With no controller the order is (0, -1, 1): centre horizontally, sink to the bottom
            // edge, and move forward at full throttle.
            if (controller == null)
                return (Vector3.down + Vector3.forward);
            else
                return new Vector3(controller.GetMoveHorizontal(),
                                   controller.GetMoveVertical(),
                                   controller.GetMoveThrottle());
		    
		}
	}

	public float Speed
	{
		get
		{
			// speedUp multiplies the stored speed on read, so a boost can change without touching
			// the base value that Init sets.
			return speed * speedUp;
		}
		set
		{
			speed = value;
		}
	}

    /// <summary>
    /// 移动偏移位移
    /// </summary>
    /// <returns>The all local velocity change.</returns>
    internal override Vector3 GetAllLocalVelocityChange()
    {
        // Each offset is target minus current position. For example, MoveOrder.x 0.5, a width
        // radius of 4 and x at 1 give a push of +1 to the right. No forward offset is produced.
        Vector3 result = (MoveOrder.x * GameDefine.SceneMoveRadius_Width - Rigidbody.position.x) * Vector3.right;
        Vector3 offset_h = (MoveOrder.y * GameDefine.SceneMoveRadius_Hight - Rigidbody.position.y) * Vector3.up;
		if(Mathf.Abs(MoveOrder.x*GameDefine.SceneMoveRadius_Width-Rigidbody.position.x)<
			Mathf.Abs(MoveOrder.x*GameDefine.SceneMoveRadius_Width-(result.x+Rigidbody.position.x)))
			result*=0.5f;
        return result + offset_h;

    }
    /// <summary>
    /// 旋转加速度
    /// </summary>
    /// <returns>The turn accelerate.</returns>
    internal override Vector3 GetTurnAccelerate() 
	{
		return Vector3.zero;
    }

    internal override void Init()
    {
        Rigidbody.velocity = Vector3.zero;
		  Speed =GameDefine.PlaneSpeed_Min;
		speedUp = 1;
		
    }
    internal override void UpdateTurn(float deltaTime)
    {
    }
    internal override void UpdateVelocity(float deltaTime)
    {
		// Scaling by forward keeps only z. Subtracting the current velocity as a VelocityChange
		// replaces it with throttle × Speed forward and cancels sideways and vertical velocity.
		Rigidbody.AddForce( Vector3.Scale(Vector3.forward*MoveOrder.z, Vector3.forward  ) * Speed-Rigidbody.velocity, ForceMode.VelocityChange);
        // Dividing by deltaTime and multiplying by accelerate makes steering strong: an offset of
        // 2 with deltaTime 0.02 and accelerate 10 is an acceleration of 1000.
        Rigidbody.AddForce(GetAllLocalVelocityChange() / deltaTime * accelerate, ForceMode.Acceleration);

    }

}
