/*
 * Boots the app. Start caps the frame rate, writes the current time into the save's
 * FirstStartTime, and registers a sign-in callback with the GameCenterManager singleton, which
 * creates that manager on first access. It then starts a state machine at State_Load, and Update
 * ticks that machine each frame with the frame's delta time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ApplicatinMain : MonoBehaviour
{
    DateTime focusTime;

    public int targetRate = 45;

    StateMachines.StateMachine stateMachine;

    void Start()
    {
        Application.targetFrameRate = targetRate;

        GameSave.Instance().FirstStartTime = DateTime.Now;

        GameCenterManager.Instance.SetGameCenterInitCallBack(GameCenterSignBack);
        stateMachine = new StateMachines.StateMachine();
        stateMachine.StartStateMachine(new StateMachines.State_Load());

    }
    void GameCenterSignBack(bool signed)
    {
        UnityEngine.Debug.Log("登录成共");

        if (signed)
        {
            UnityEngine.Debug.Log("登录成共");
        }
    }

    void Update()
    {
        // The machine is null until Start has run, so any Update before that is skipped.
        if (stateMachine != null)
        {
            stateMachine.Update(Time.deltaTime);
        }
    }
    public static bool isGame = false;
    void OnApplicationFocus(bool focus)
    {


    }
    

    void ZYSDKCALLBACK()
    {
    }

}
