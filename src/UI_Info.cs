/*
 * A popup that shows a reward's tip text beside a tapped button and closes on the next mouse
 * press.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UI_Info : UI_Base
{
    [SerializeField] Image infoText;

    private void Awake()
    {
        int fontSize = infoText.GetComponentInChildren<Text>().fontSize;
        // The font size scales with screen width against 1080, e.g. size 40 on a 720 wide screen
        // becomes 27.
        infoText.GetComponentInChildren<Text>().fontSize = Mathf.RoundToInt(fontSize * Screen.width / 1080.0f);
    }

    internal void ShowInfo(Vector3 screenpos, int Taskid)
    {
        RectTransform rtr = infoText.GetComponent<RectTransform>();
        //最右边
        if (screenpos.x < UIManager.Instance.GetComponent<RectTransform>().rect.width * 3 / 4)
        {
            // Buttons in the left three quarters of the UI root width get the box one box-width to
            // their right; others get it to their left.
            rtr.position = new Vector3(screenpos.x + rtr.rect.width, screenpos.y, screenpos.z);
        }
        else
        {
            rtr.position = new Vector3(screenpos.x - rtr.rect.width, screenpos.y, screenpos.z);
        }
        //文字
        int num = ((TaskTable)TableManager.Instance.GetTableItem(Tables.Achievement, Taskid)).RewardID;
        // Negative task ids read the Bullet table and the others read the Plane table, both keyed
        // by the task's RewardID.
        if (Taskid < 0)
        {
            var tabledata = (BulletTable)TableManager.Instance.GetTableItem(Tables.Bullet, num);
            string _text = tabledata.TipText;
            // The table text stores line breaks as a literal backslash and n, which are turned
            // into real newlines here.
            _text = _text.Replace("\\n", "\n");

            infoText.GetComponentInChildren<Text>().text = _text;

        }
        else
        {
            var tabledata = (PlaneTable)TableManager.Instance.GetTableItem(Tables.Plane, num);
            string _text = tabledata.TipText;
            _text = _text.Replace("\\n", "\n");

            infoText.GetComponentInChildren<Text>().text = _text;
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))//任意键继续
        {
            Close();
        }
    }
}
