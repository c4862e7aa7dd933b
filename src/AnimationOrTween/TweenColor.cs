using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens the colour of the graphic (Text, Image) on the same object.
/// </summary>
public class TweenColor : UGUITweener
{
    /* 字段 */

    public Color from = Color.white;
    public Color to = Color.white;

    private MaskableGraphic graphic;

    /* 方法 */

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (graphic == null)
        {
            graphic = GetComponent<MaskableGraphic>();
        }
        if (graphic != null)
        {
            graphic.color = Color.Lerp(from, to, factor);
        }
    }
}
