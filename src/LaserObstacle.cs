/*
 * Entity with two laser slice transforms: ResetTransform places one slice where each side of the
 * object's up line meets a fixed box and aims its up axis inward, and Init enables every child
 * collider.
 */
using UnityEngine;
/// <summary> 激光阻碍实体(未使用) </summary>
public class LaserObstacle : AEntity
{
    /* 字段 */

    [SerializeField]
    Transform laserSlice_Up;
    [SerializeField]
    Transform laserSlice_Down;

    /* 方法 */

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {
        SetCollider(true);
    }

    /// <summary> 重置 </summary>
    public void ResetTransform()
    {
        // Box centred on the world z axis at this object's depth, 26.5 by 33.5 by 1; its half
        // sizes 13.25 and 16.75 are the divisors in GetLaserSliceRotate.
        Bounds bounds = new Bounds(transform.position.z * Vector3.forward,
            Vector3.right * 5.3f * 5f + Vector3.up * 6.7f * 5f + Vector3.forward * 1);
        // Each ray starts 60 units out along plus or minus up and points back, so the hit is where
        // the line enters the box from that side.
        Ray rayUp = new Ray(transform.position + transform.up * 60, -transform.up);
        Ray rayDown = new Ray(transform.position + -transform.up * 60, transform.up);
        float distanceUp = 0;
        float distanceDown = 0;
        // If either ray misses, both slices keep their old placement.
        if (bounds.IntersectRay(rayUp, out distanceUp) && bounds.IntersectRay(rayDown, out distanceDown))
        {
            Vector3 slicepointUp = rayUp.GetPoint(distanceUp);
            Vector3 slicepointDown = rayDown.GetPoint(distanceDown);
            laserSlice_Up.position = slicepointUp;
            laserSlice_Down.position = slicepointDown;
            laserSlice_Up.LookAt(laserSlice_Up.position + Vector3.forward, GetLaserSliceRotate(slicepointUp));
            laserSlice_Down.LookAt(laserSlice_Down.position + Vector3.forward, GetLaserSliceRotate(slicepointDown));
        }
    }

    /// <summary> 设置碰撞体可用性 </summary>
    /// <param name="isActive"> 是否可用 </param>
    public void SetCollider(bool isActive)
    {
        Collider[] cols = GetComponentsInChildren<Collider>();
        foreach (var item in cols)
        {
            item.enabled = isActive;
        }
    }

    /// <summary> 获取碎片旋转 </summary>
    /// <param name="pos"> 玩家位置 </param>
    /// <returns>
    /// 碎片旋转
    /// </returns>
    Vector3 GetLaserSliceRotate(Vector3 pos)
    {
        // Picks the box side the point is relatively closest to and returns the inward axis:
        // (13.25, 5) gives 1 against 0.3, so Vector3.left.
        float xDirect = pos.x / 13.25f;
        float yDirect = pos.y / 16.75f;
        if (Mathf.Abs(xDirect) > Mathf.Abs(yDirect))
            return Vector3.right * -Mathf.Sign(xDirect);
        else
            return Vector3.up * -Mathf.Sign(yDirect);
    }
}
