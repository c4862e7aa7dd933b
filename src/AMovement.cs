/*
 * Base class for rigidbody-driven movement. Subclasses supply speed limits, rates and input
 * orders, and Update drives each frame by turning first and then updating velocity, both with the
 * same Time.deltaTime. InitMovement zeroes the body's velocity before handing the reset to the
 * subclass Init. LocalVelocity projects world velocity onto the body's right, up and forward axes,
 * so a body facing world +x and moving at (3,0,0) reports (0,0,3).
 */
using System;
using UnityEngine;

public abstract class AMovement
{
    /// <summary>
    /// Input source that subclasses read. It stays null until something assigns it;
    /// Manager_Game.Start_Game sets the joystick here.
    /// </summary>
    internal IController controller;

    [SerializeField]
    protected Rigidbody mRigidbody;

    /// 方向
    [Serializable]
    public class Direction
    {
        /// <summary>
        /// Both constructors overwrite these initializers, so the value 10 only remains when
        /// neither constructor runs.
        /// </summary>
        public float zUp = 10, zDown = 10;
        public float xDown, xUp, yUp, yDown;

        public Direction(float xUp, float xDown,
            float yUp, float yDown,
            float zUp, float zDown)
        {
            this.zUp = zUp;
            this.zDown = zDown;
            this.xDown = xDown;
            this.xUp = xUp;
            this.yUp = yUp;
            this.yDown = yDown;
        }
        /// <summary>
        /// Reads six values in the order xUp, xDown, yUp, yDown, zUp, zDown, so the array needs at
        /// least six elements or indexing throws.
        /// </summary>
        public Direction(float[] points)
        {
            xUp = points[0]; xDown = points[1];
            yUp = points[2]; yDown = points[3];
            zUp = points[4]; zDown = points[5];
        }
    }

    /// <summary>
    /// Exposes the serialized body internally so managers can reset or constrain it, as
    /// Manager_Game does with freezeRotation.
    /// </summary>
    internal Rigidbody Rigidbody { get { return mRigidbody; } }
    #region "数  据"

    /// <summary>
    /// 世界方向上的速度
    /// </summary>
    public virtual Vector3 Velocity { get { return Rigidbody.velocity; } }
    /// <summary>
    /// 转动速度
    /// </summary>
    public virtual Vector3 TurnVelocity { get { return Rigidbody.angularVelocity; } }

    /// <summary>
    /// 局部方向上的速度
    /// </summary>
    public virtual Vector3 LocalVelocity { get { return new Vector3(Vector3.Dot(Velocity, Rigidbody.transform.right),
            Vector3.Dot(Velocity, Rigidbody.transform.up),
                Vector3.Dot(Velocity, Rigidbody.transform.forward)); } }

    /// <summary>
    /// 局部速度最大值
    /// </summary>
    public abstract Vector3 MaxLocalVelocity
    {
        get;
    }

    /// <summary>
    /// 转动输入值
    /// </summary>
    internal abstract Vector3 TurnOrder { get; }

    /// <summary>
    /// 移动输入值
    /// </summary>
    internal abstract Vector3 MoveOrder { get; }

    /// <summary>
    /// 速度影响因子
    /// </summary>
    protected abstract Vector3 VelocityRate { get; }

    /// <summary>
    /// 移动加速度
    /// </summary>
    protected abstract Vector3 Accelerate { get; }

    /// <summary>
    /// 移动减速度
    /// </summary>
    protected abstract Vector3 Decelerate { get; }
    #endregion

    #region "函  数"
    /// <summary>
    /// 获取当前速度
    /// </summary>
    /// <returns></returns>
    internal abstract Vector3 GetAllLocalVelocityChange();

    /// <summary>
    /// 获取转向加速度
    /// </summary>
    /// <returns></returns>
    internal abstract Vector3 GetTurnAccelerate();

    /// <summary>
    /// 更新实体速度
    /// </summary>
    /// <param name="deltaTime"></param>
    internal abstract void UpdateVelocity(float deltaTime);
    /// <summary>
    /// Update calls this before UpdateVelocity on every frame.
    /// </summary>
    internal abstract void UpdateTurn(float deltaTime);

    /// <summary>
    /// 运动
    /// </summary>
    internal virtual void Update()
    {
        // Turning is updated before velocity, and both steps receive the same frame time.
        UpdateTurn(Time.deltaTime);
        UpdateVelocity(Time.deltaTime);
    }

    /// <summary>
    /// 重置
    /// </summary>
    internal void InitMovement()
    {
        // Clears only linear velocity and leaves angular velocity as it is; the subclass Init then
        // resets its own state.
        Rigidbody.velocity = Vector3.zero;
        Init();
    }

    internal abstract void Init();

    #endregion
}
