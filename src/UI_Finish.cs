/*
 * Shows the final score at the end of a run and offers restart, home and choice buttons. Each
 * button invokes its callback once and then clears it, so repeated taps do nothing until a caller
 * sets it again; the restart and home buttons also play a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UI_Finish : UI_Base
{
    public GameEvent reStart;
    public GameEvent returnHome;
    public GameEvent returnChoice;
    [SerializeField] Button reStartBtn;
    [SerializeField] Button returnHomeBtn;
    [SerializeField] Button returnChoiceBtn;
    [SerializeField] Text scoreText;
    [SerializeField] TweenColor tween;
    [SerializeField] AudioClip btnClick_1;
    private void Awake()
    {
        reStartBtn.onClick.AddListener(OnRestartBtnClick);
        returnHomeBtn.onClick.AddListener(OnReturnHomeClick);
        returnChoiceBtn.onClick.AddListener(OnReturnChoiceClick);
    }
    private void OnEnable()
    {
        // The score and the tween reset each time the panel is shown; the tween stays idle until
        // PlayChoiceButtonEffect replays it from the start.
        scoreText.text = ToMoney(GameSave.Instance().Score);
        tween.ResetToBeginning();
        tween.enabled = false;
    }

    void OnRestartBtnClick()
    {
        if (reStart != null)
        {
            reStart();
            reStart = null;
        }

        Manager_Sound.Instance.PlaySound(btnClick_1, Vector3.zero);
    }
    void OnReturnHomeClick()
    {
        if (returnHome != null)
        {
            returnHome();
            returnHome = null;
        }

        Manager_Sound.Instance.PlaySound(btnClick_1, Vector3.zero);
    }
    void OnReturnChoiceClick()
    {
        if (returnChoice != null)
        {
            returnChoice();
            returnChoice = null;
        }
    }

    public void PlayChoiceButtonEffect()
    {
        tween.ResetToBeginning();
        tween.PlayForward();
    }
}
