/*
 * Runs the upgrade panel where the player spends saved gold to raise power and speed levels. Awake
 * hooks up the buttons, and OnEnable refreshes every label from GameSave each time the panel is
 * shown. A purchase handler rounds the price through CountMoneyCost and checks it against gold. If
 * there is enough, it deducts the gold, raises the level, pulses the labels and redraws. If not,
 * it flashes a tip tween. Init must be called to supply the double-score callback; until then the
 * double button does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

class UI_Strengthen : UI_Base
{
    [SerializeField]
    private Button stengthenPowerBtn;
    [SerializeField]
    private Button stengthenSpeedBtn;
    [SerializeField]
    private Button exitBtn;

    [SerializeField]
    private Text totalGold;
    [SerializeField]
    private Text stengthenPowerGold;
    [SerializeField]
    private Text stengthenSpeedGold;

    [SerializeField]
    private Text stengthenPowerLevel;
    [SerializeField]
    private Text stengthenSpeedLevel;

    [SerializeField]
    private Button doubleBtn;
    [SerializeField]
    private TweenColor powerGoldTip;
    [SerializeField]
    private TweenColor speedGoldTip;

    /// <summary>
    /// Callback supplied through Init and run by the double button; it stays null, and clicks are
    /// ignored, until Init is called.
    /// </summary>
    private GameEvent doubleScore;


    void Awake()
    {
        stengthenPowerBtn.onClick.AddListener(OnStrengthenPowerClick);
        stengthenSpeedBtn.onClick.AddListener(OnStrengthenSpeedClick);
        exitBtn.onClick.AddListener( OnCloseClick );
        doubleBtn.onClick.AddListener( OnDoubleBtnClick );
    }

    public void Init(GameEvent _event,bool isblock){
        doubleScore = _event;
        // Turns the Image on this panel's own GameObject on or off, following the caller's flag.
        GetComponent<Image>().enabled = isblock;
    }

    void OnDoubleBtnClick(){
        if(doubleScore != null){
            doubleScore();
        }
    }
    void OnCloseClick()
    {
        if (onClose != null)
        {
            onClose();
            // Clearing the callback after it runs means it fires at most once per registration,
            // even if the panel is closed again.
            onClose = null;
        }
        gameObject.SetActive(false);
    }

    void OnStrengthenPowerClick()
    {
        // Charges the rounded price, not the raw value from GameDefine.
        var cost = CountMoneyCost(GameDefine.GetGoldForStrengthenPower);
        if (GameSave.Instance().Gold >= cost)
        {
            stengthenPowerLevel.GetComponent<TweenScale>().ResetToBeginning();
            stengthenPowerLevel.GetComponent<TweenScale>().PlayForward();
            stengthenPowerGold.GetComponent<TweenScale>().ResetToBeginning();
            stengthenPowerGold.GetComponent<TweenScale>().PlayForward();
            GameSave.Instance().Gold -= cost;
            GameSave.Instance().PowerStrengthenLevel++;
            UpdateUI();
        }else{
            // Not enough gold: the tween restarts from the beginning, so repeated clicks replay it
            // each time.
            powerGoldTip.ResetToBeginning();
            powerGoldTip.PlayForward();
        }

        // Runs whether or not the purchase went through; Unity's bool conversion skips it when
        // Player is null or destroyed.
        if(Manager_Game.Instance.Player)
        Manager_Game.Instance.Player.PlaneInit();
    }   

    void OnStrengthenSpeedClick()
    {
        var cost = CountMoneyCost(GameDefine.GetGoldForStrengthenSpeed);
        if (GameSave.Instance().Gold >= cost)
        {
            stengthenSpeedLevel.GetComponent<TweenScale>().ResetToBeginning();
            stengthenSpeedLevel.GetComponent<TweenScale>().PlayForward();
            stengthenSpeedGold.GetComponent<TweenScale>().ResetToBeginning();
            stengthenSpeedGold.GetComponent<TweenScale>().PlayForward();
            GameSave.Instance().Gold -= cost;
            GameSave.Instance().SpeedStrengthenLevel++;
            UpdateUI();
        }else{
            speedGoldTip.ResetToBeginning();
            speedGoldTip.PlayForward();
        }

        if(Manager_Game.Instance.Player)
                Manager_Game.Instance.Player.PlaneInit();
    }
    void OnEnable(){
        UpdateUI();
    }

    /// <summary>
    /// Rounds large prices to tidy steps. 12345.6 is over 10000, so it becomes Round(1234.56) * 10,
    /// which is 12350. 12,345,678 is over ten million, so it becomes Round(1234.5678) * 10000,
    /// which is 12,350,000. Prices of 10000 or less are only rounded to the nearest integer.
    /// </summary>
    int CountMoneyCost(float money)
    {
        if (money > 10000000f)
        {
            money = Mathf.Round(money / 10000f) * 10000f;
        }
        else if (money > 10000f)
        {
            money = Mathf.Round(money / 10f) * 10f;
        }

        return Mathf.RoundToInt(money); 

    }

    void UpdateUI()
    {
        totalGold.text = ToMoney(GameSave.Instance().Gold);
        stengthenPowerGold.text = ToMoney(GameDefine.GetGoldForStrengthenPower);
        stengthenSpeedGold.text = ToMoney(GameDefine.GetGoldForStrengthenSpeed);

        // Colours the price red when the player cannot afford it, using the unrounded GameDefine
        // value.
        if (GameSave.Instance().Gold < GameDefine.GetGoldForStrengthenPower)
        {
            stengthenPowerGold.color = Color.red;
        }else{
            stengthenPowerGold.color = Color.white;
        }

        if (GameSave.Instance().Gold < GameDefine.GetGoldForStrengthenSpeed)
        {
            stengthenSpeedGold.color = Color.red;
        }else{
            stengthenSpeedGold.color = Color.white;
        }

        // Levels are stored from zero but shown from one: a stored 0 displays as "Level  1".
        stengthenPowerLevel.text = "Level  " + (GameSave.Instance().PowerStrengthenLevel + 1).ToString();
        stengthenSpeedLevel.text = "Level  " + (GameSave.Instance().SpeedStrengthenLevel + 1).ToString();
    }
}
