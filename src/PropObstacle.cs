/*
 * Obstacle carrying a number shown on all its child TextMeshes. Hits subtract from the number and
 * add to the score; when it first drops from positive to zero or below, the obstacle plays its
 * break effect and sound, reports to daily tasks and removes itself. Radius lays the labels out on
 * the faces of a cube around it.
 */
using UnityEngine;

/// <summary> 阻碍实体 </summary>
public class PropObstacle : AEntity, IActionTarget
{
    /* 字段 */

    TextMesh[] textMeshs;
    /// <summary>
    /// Protected so subclasses can write it without the setter's text and destroy handling.
    /// </summary>
    protected int numValue;
    float radius = 2;

    [SerializeField]
    AudioClip broken;
    [SerializeField]
    AEffect brokenEffect;

    /* 属性 */

    /// <summary> 道具数字 </summary>
    public virtual int NumValue
    {
        get
        {
            return numValue;
        }
        set
        {
            // Setting the same value does nothing, text included.
            if (numValue != value)
            {
                foreach (var textMesh in TextMeshs)
                {
                    textMesh.text = UIManager.Instance.ToMoney(value);
                }
                // Only the positive-to-nonpositive crossing destroys. The score gains the number
                // that was left, and the field is updated before OnObstacleDestroy so overrides
                // see it as spent.
                if (numValue > 0 && value <= 0)
                {
                    GameSave.Instance().Score += numValue;
                    numValue = value;
                    OnObstacleDestroy();
                    DestroyEntity();
                }
                numValue = value;
            }
        }
    }

    public float Radius
    {
        get
        {
            return radius;
        }
        set
        {
            radius = value;
            // 0.1 beyond the radius keeps the labels just outside the faces.
            float offset = radius + 0.1f;
            for (int i = 0; i < TextMeshs.Length; i++)
            {
                Vector3 pos = Vector3.zero;
                Vector3 rotate = Vector3.zero;
                if (i < 2)
                {
                    // Mathf.Sign(0) is 1, so even indices go on the negative side and odd ones on
                    // the positive: index 0 sits at z = -offset turned 0, index 1 at +offset
                    // turned 180.
                    pos += Vector3.forward * Mathf.Sign(i % 2 - 1f) * offset;
                    rotate += Vector3.up * (i % 2) * 180f;
                }
                else if (i < 4)
                {
                    // Indices 2 and 3 sit on -x and +x, turned 90 and -90 about y; 4 and 5 sit on
                    // -y and +y, turned -90 and 90 about x.
                    pos += Vector3.right * Mathf.Sign(i % 2 - 1f) * offset;
                    rotate += Vector3.up * -Mathf.Sign(i % 2 - 1f) * 90f;
                }
                else
                {
                    pos += Vector3.up * Mathf.Sign(i % 2 - 1f) * offset;
                    rotate += Vector3.right * Mathf.Sign(i % 2 - 1f) * 90f;
                }
                TextMeshs[i].transform.localPosition = pos;
                TextMeshs[i].transform.localEulerAngles = rotate;
            }
        }
    }

    public TextMesh[] TextMeshs
    {
        get
        {
            // Queried again while empty, inactive children included.
            if (textMeshs == null || textMeshs.Length == 0)
            {
                textMeshs = GetComponentsInChildren<TextMesh>(true);
            }
            return textMeshs;
        }
    }

    /// <summary> 设置道具数字 </summary>
    /// <param name="_number">数字</param>
    public void SetNumber(int _number)
    {
        NumValue = _number;
    }

    /// <summary> 初始化实体 </summary>
    public override void Init()
    {

    }

    /// <summary> 销毁时触发 </summary>
    public virtual void OnObstacleDestroy()
    {
        Manager_Effect.Instance.Creat(brokenEffect, transform.position, Vector3.zero);
        Manager_Sound.Instance.PlaySound(broken, transform.position);
        Manager_DailyTask.Instance().UpdateManagerTask(new Event_DestroyObstacle(1));
    }

    /// <summary> 对象反馈 </summary>
    /// <param name="attributeName"> 属性名 </param>
    /// <param name="value"> 参数 </param>
    /// <returns>
    /// 只有在扣血时才会触发反馈效果
    /// </returns>
    public virtual bool Reaction(string attributeName, int value)
    {
        if (attributeName == HitObstacle.ActionID || attributeName == HitObstacle_Boom.ActionID)
        {
            // Score gains the hit only while the number stays positive; otherwise the setter adds
            // what was left. So 10 hit by 4 scores 4, then a hit by 8 scores 6.
            NumValue -= value;
            if (NumValue > 0) GameSave.Instance().Score += value;
        }
        // Returns true for any ID, handled or not.
        return true;
    }

    /// <summary> 对象反馈(未启用) </summary>
    /// <param name="attributeName"> 属性名 </param>
    /// <param name="value"> 参数 </param>
    /// <returns>
    /// 值表示响应状态
    /// </returns>
    public virtual bool Reaction(string attributeName, float value)
    {
        return false;
    }
}
