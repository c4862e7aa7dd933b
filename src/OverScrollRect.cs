/*
 * A ScrollRect nested in another ScrollRect. It hands horizontal drags to the outer one and keeps
 * vertical drags, choosing once per drag from the first delta. UI_Choice.isAline is cleared while
 * a drag runs and set again when it ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class OverScrollRect : ScrollRect
{
    bool isH;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        transform.GetComponentInParent<UI_Choice>().isAline = false;
        isH = Mathf.Abs(eventData.delta.x)>Mathf.Abs(eventData.delta.y);
        base.OnBeginDrag(eventData);
        // Searching from the parent skips this object, since GetComponentInParent also checks the
        // object it starts on.
        transform.parent.GetComponentInParent<ScrollRect>().OnBeginDrag(eventData);
    }
    public override void OnDrag(PointerEventData eventData)
    {
        if (isH)
        {
            transform.parent.GetComponentInParent<ScrollRect>().OnDrag(eventData);
        }
        else
        {
            base.OnDrag(eventData);
        }
    }
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        transform.parent.GetComponentInParent<ScrollRect>().OnEndDrag(eventData);
        transform.GetComponentInParent<UI_Choice>().isAline = true;
    }
}
