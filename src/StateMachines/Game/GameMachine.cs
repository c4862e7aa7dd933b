/*
 * Runs one round: Game_Init starts it and moves to Game_Play. GameMachine holds the three exits
 * back to its owner.
 */
using UnityEngine;

namespace StateMachines.Game
{
    class Game_Init : AGameState
    {
        public Game_Init()
        {

        }

        public override IState NexState
        {
            get
            {
                return new Game_Play();
            }
        }

        public override void ExitState()
        {
            
        }

        /// <summary>
        /// Starts the round and clears the task records, then asks to move on to Game_Play right
        /// away.
        /// </summary>
        public override void InitState()
        {
            Manager_Game.Instance.RoundStart();
            Manager_DailyTask.Instance().RoundClear();
            stateMachine.ChangeState(this);
        }

        public override void UpdateState(float deltaTime)
        {
            
        }
    }
    class GameMachine : StateMachine
    {
        /// <summary>
        /// Building the machine starts it immediately in Game_Init.
        /// </summary>
        public GameMachine(GameEvent onStateOverCall, GameEvent reStart, GameEvent goChoice)
        {
            oneMore = reStart;
            onStateOver = onStateOverCall;
            onGoChoice = goChoice;
            StartStateMachine(new Game_Init());
        }

        /// <summary>
        /// Each exit callback fires at most once, because it is set to null after it is invoked, so
        /// repeated UI clicks cannot trigger it twice.
        /// </summary>
        GameEvent onStateOver;
        internal void StateOver()
        {
            if (onStateOver != null)
            {
                onStateOver();
                onStateOver = null;
            }
        }

        GameEvent oneMore;
        internal void ReStart()
        {
            if (oneMore != null)
            {
                oneMore();
                oneMore = null;
            }
        }

        GameEvent onGoChoice;
        internal void GoChoice()
        {
            if (onGoChoice != null)
            {
                onGoChoice();
                onGoChoice = null;
            }
        }
    }
}
