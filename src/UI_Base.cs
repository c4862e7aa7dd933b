using UnityEngine;

/// <summary>
/// 界面基础类: a panel that UIManager opens and closes by its object's name. A panel without a
/// script of its own carries a plain UI_Base.
/// </summary>
public class UI_Base : MonoBehaviour
{
    /* 字段 */

    /// <summary>
    /// Runs once when the panel is closed through Close, then is cleared.
    /// </summary>
    public GameEvent onClose;

    /* 方法 */

    /// <summary>
    /// Formats a number as UIManager does, e.g. 25000 gives "25k".
    /// </summary>
    protected string ToMoney(float money)
    {
        return UIManager.Instance.ToMoney(money);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Close()
    {
        // Cleared before the call, so a callback that sets a new onClose keeps it.
        if (onClose != null)
        {
            GameEvent close = onClose;
            onClose = null;
            close();
        }
        UIManager.Instance.CloseUI(gameObject.name);
    }
}
