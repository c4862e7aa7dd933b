// Stand-in for the Unity engine: Debug, writing each message on standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary> Writes the message as one line on standard output; null reads "Null". </summary>
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }
    }
}
