/*
 * Runs the main menu. The start and choice buttons fire one-shot callbacks, the strengthen button
 * opens that panel, and a settings button slides four extra buttons (help, rank, sound and music,
 * by index) in and out. The menu shows the best score plus the speed, power and fire figures,
 * which GameSave refreshes through the callback registered in Awake. Each time the menu is shown
 * it marks the app as not in game and resets the slide buttons to hidden.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UI_Lobby : UI_Base
{
    [SerializeField] Button btn_Start;
    [SerializeField] Button btn_Choice;
    [SerializeField] Button btn_Strengthen;
    [SerializeField] Button btn_Setting;
    [SerializeField] Text bestText;
    [SerializeField] AudioClip btnClick_1;
    [SerializeField] AudioClip btnClick_2;
    [SerializeField] Text speedInfoText;
    [SerializeField] Text powerInfoText;
    [SerializeField] Text fireInfoText;
    [SerializeField] Image infoBG;

    internal GameEvent startGame;
    internal GameEvent startChoice;
    public GameObject[] btn_Move;
    private bool openSetting = false;
    /// <summary>
    /// Setting this activates every slide button and plays its tween forward to open or backward to
    /// close. The finish callback is cleared first so only one stays attached, and it then leaves
    /// the button active or hidden to match the value.
    /// </summary>
    public bool OpenSetting
    {
        get { return openSetting; }
        set
        {
            openSetting = value;
            foreach (var item in btn_Move)
            {
                item.gameObject.SetActive(true);
                bool valueTemp = value;
                item.GetComponent<TweenTransform>().onFinished.Clear();
                item.GetComponent<TweenTransform>().onFinished.Add(new EventDelegate(() => item.gameObject.SetActive(valueTemp)));
                item.GetComponent<TweenTransform>().Play(openSetting);
            }

        }
    }
    private void Awake()
    {
        btn_Setting.onClick.AddListener(ShowSettingBtn);
        btn_Choice.onClick.AddListener(OnChoicePlaneClick);
        btn_Strengthen.onClick.AddListener(OnStrengthenBtnClick);
        btn_Start.onClick.AddListener(StartGame);
        btn_Move[0].GetComponent<Button>().onClick.AddListener(OnHelpBtnClick);
        btn_Move[1].GetComponent<Button>().onClick.AddListener(OnRankBtnClick);
        btn_Move[2].GetComponent<Button>().onClick.AddListener(OnSoundBtnClick);
        btn_Move[3].GetComponent<Button>().onClick.AddListener(OnMusiBtnClick);
        GameSave.Instance().PlayerInfoCallBack = UpdatePlayerInfo;
        // The background is scaled by the smaller of the width and height ratios to 1080 by 1920,
        // e.g. 720 by 1440 gives 0.667.
        infoBG.transform.localScale = Vector3.one * Mathf.Min(Screen.width / 1080.0f, Screen.height / 1920.0f);
    }

    private void OnEnable()
    {
        ApplicatinMain.isGame = false;
        OpenSetting = false;
        UpdatePlayerInfo();
        bestText.text = ToMoney(GameSave.Instance().Best);
        // Each toggle shows its child icon when the setting is on and its own image when off, so
        // the two are always opposite.
        btn_Move[2].transform.GetChild(0).GetComponent<Image>().enabled = GameSave.Instance().SoundVolume;
        btn_Move[3].transform.GetChild(0).GetComponent<Image>().enabled = GameSave.Instance().MusiVolume;
        btn_Move[2].transform.GetComponent<Image>().enabled = !GameSave.Instance().SoundVolume;
        btn_Move[3].transform.GetComponent<Image>().enabled = !GameSave.Instance().MusiVolume;

        foreach (var item in btn_Move)
        {
            item.gameObject.SetActive(false);
            // A tween factor of 0 puts each button back at its start pose, so the next open plays
            // from the beginning.
            item.GetComponent<TweenTransform>().tweenFactor = 0;
        }
    }


    /// <summary>
    /// 显示或者隐藏设置按钮 
    /// </summary>
    private void ShowSettingBtn()
    {
        OpenSetting = !OpenSetting;
        Manager_Sound.Instance.PlaySound(btnClick_1, Vector3.zero);
    }

    private void OnSoundBtnClick()
    {
        // Flips the saved flag, then swaps which of the two images is visible.
        GameSave.Instance().SoundVolume = !GameSave.Instance().SoundVolume;
        btn_Move[2].transform.GetChild(0).GetComponent<Image>().enabled = GameSave.Instance().SoundVolume;
        btn_Move[2].transform.GetComponent<Image>().enabled = !GameSave.Instance().SoundVolume;


        Manager_Sound.Instance.PlaySound(btnClick_2, Vector3.zero);
    }

    private void OnMusiBtnClick()
    {
        GameSave.Instance().MusiVolume = !GameSave.Instance().MusiVolume;
        btn_Move[3].transform.GetChild(0).GetComponent<Image>().enabled = GameSave.Instance().MusiVolume;
        btn_Move[3].transform.GetComponent<Image>().enabled = !GameSave.Instance().MusiVolume;

        Manager_Sound.Instance.PlaySound(btnClick_2, Vector3.zero);
    }

    private void OnCloseAdsBtnClick()
    {
    }

    private void OnReplaceBuyBtnClick()
    {
    }
    private void OnRankBtnClick()
    {
        GameCenterManager.Instance.ShowLeaderboardUI();
    }
    private void OnHelpBtnClick()
    {
    }

    private void UpdateTexture()
    {
    }
    private void OnChoicePlaneClick()
    {
        if (startChoice != null)
        {
            startChoice();
            startChoice = null;
        }
        Manager_Sound.Instance.PlaySound(btnClick_1, Vector3.zero);
    }
    private void OnStrengthenBtnClick()
    {
        var strengthUi = (UI_Strengthen)UIManager.Instance.GetUI("UI_Strengthen", true);
        // The strengthen panel is given OnDoubleScoreClick as its callback, along with true.
        strengthUi.Init(() => OnDoubleScoreClick(), true);

        Manager_Sound.Instance.PlaySound(btnClick_1, Vector3.zero);
    }

    private void OnDoubleScoreClick()
    {
    }
    private void UpdatePlayerInfo()
    {
        // Speed is the base rpm plus the level times the per-level gain, divided by 60 and
        // rounded, e.g. 600 plus 2 times 60 gives 12.
        speedInfoText.text = (Mathf.RoundToInt(((GameDefine.basicRpm + GameSave.Instance().SpeedStrengthenLevel * GameDefine.promoteRpm)) / 60f)).ToString();
        powerInfoText.text = (Mathf.RoundToInt(GameDefine.basicAtk + GameSave.Instance().PowerStrengthenLevel * GameDefine.promoteAtk)).ToString();
        if (Manager_Game.Instance.Player)
        {
            // The fire count is the number of muzzles on the current player's weapon; the text is
            // left unchanged when there is no player.
            fireInfoText.text = "X" + Manager_Game.Instance.Player.Weapen.muzzle.Length;
        }
    }

    private void StartGame()
    {
        // Like the choice callback, this one runs once and is then cleared.
        if (startGame != null)
        {
            startGame();
            startGame = null;
        }
        Manager_Sound.Instance.PlaySound(btnClick_1, Vector3.zero);
    }
    private void Update()
    {
    }
}
