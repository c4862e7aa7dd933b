/*
 * Common abstract base for the states run by the lobby state machine.
 */
using UnityEngine;


namespace StateMachines.Lobby
{
    internal abstract class ALobbyState : AState
    {
        protected ALobbyState()
        {

        }
    }
}
