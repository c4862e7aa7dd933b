/*
 * Shows one daily task's description, its current and target counts, and a progress bar filled by
 * their ratio; either close button hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

class UI_Task : UI_Base
{
    [SerializeField]
    private Text infoText;
    [SerializeField]
    private Text numberText;
    [SerializeField]
    private Image Img;

    [SerializeField]
    private Button OnExit;
    [SerializeField]
    private Button GoExit;


    void Awake()
    {
        OnExit.onClick.AddListener(Close);
        GoExit.onClick.AddListener(Close);
    }

    public void ShowTask(int id){
        // The id is used directly as an index into the task list, and the task is cast to
        // ATask_Daily for its current progress.
        var task = Manager_DailyTask.Instance().GetTaskList()[id];
        infoText.text = task.Description;
        numberText.text = ((ATask_Daily)task).GetNowEvent().EventValue + "/" + task.GetEvent().EventValue;
        // Multiplying by 1.0f forces float division, so 3 of 5 fills 0.6 rather than 0.
        Img.fillAmount = ((ATask_Daily)task).GetNowEvent().EventValue*1.0f / task.GetEvent().EventValue;
    }
}
