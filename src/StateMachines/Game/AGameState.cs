/*
 * Common abstract base for the states run by the in-game state machine.
 */
using UnityEngine;

namespace StateMachines.Game
{
    internal abstract class AGameState : AState
    {
        protected AGameState()
        {

        }
    }
}
