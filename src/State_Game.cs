/*
 * Top-level game state that owns a GameMachine and forwards updates to it. The machine's three
 * exits either rebuild it for another round or set Next and return to the lobby.
 */
using UnityEngine;

class State_Game : StateMachines.AState
{
    StateMachines.Game.GameMachine gameMachine;

    StateMachines.IState Next;

    public State_Game()
    {

    }

    public override StateMachines.IState NexState
    {
        get
        {
            return Next;
        }
    }

    public override void ExitState()
    {
       
    }

    public override void InitState()
    {
        gameMachine = new StateMachines.Game.GameMachine(ReturnLobby, ReStartGame, GoChoice);
    }

    public override void UpdateState(float deltaTime)
    {
        gameMachine.Update(deltaTime);
    }
    /// <summary>
    /// A retry resets the game and replaces the machine, whose constructor starts a new Game_Init.
    /// Next is not changed, so this state stays current.
    /// </summary>
    void ReStartGame()
    {
        Manager_Game.Instance.NewGame();
        gameMachine = new StateMachines.Game.GameMachine(ReturnLobby, ReStartGame, GoChoice);
    }

    /// <summary>
    /// Next must be set before ChangeState: ReturnLobby uses State_Lobby(true) for the main screen,
    /// and GoChoice uses State_Lobby(false) for the plane choice.
    /// </summary>
    void ReturnLobby()
    {
        Next = new StateMachines.State_Lobby(true);
        stateMachine.ChangeState(this);
    }
    void GoChoice()
    {
        Next = new StateMachines.State_Lobby(false);
        stateMachine.ChangeState(this);
    }
}
