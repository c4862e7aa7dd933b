/*
 * Shows the running score as a heads-up display. Start writes the saved score and registers
 * UpdateScore with GameSave, so later score changes are pushed here; enabling the panel flags the
 * app as in game.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

internal class UI_Game : UI_Base
{
    private DateTime bannerTime;
    public Text Score;

    private void UpdateScore(int score)
    {
        Score.text = ToMoney(score);
    }
    private void Start()
    {
        bannerTime = DateTime.Now;
        Score.text = ToMoney(GameSave.Instance().Score);
        GameSave.Instance().UpdateScore = UpdateScore;
    }

    private void TextScale()
    {
        if (Score.GetComponent<Animator>() != null)
        { Score.GetComponent<Animator>().enabled = true; Score.GetComponent<Animator>().Play(0); }
    }

    public static bool bannerSwitch = true;
    private void OnEnable()
    {
        ApplicatinMain.isGame = true;
    }
    private void OnDisable()
    {
        Score.GetComponent<Animator>().enabled = false;
    }

    private void Update()
    {
    }
}
