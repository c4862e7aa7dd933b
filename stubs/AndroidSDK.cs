// Stand-in for the Android SDK bridge: the phone's store-rating prompt. There is no store here, so
// nothing is ever rated.
using System;
using UnityEngine;

public class AndroidSDK
{
    static AndroidSDK instance;

    public static AndroidSDK Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AndroidSDK();
            }
            return instance;
        }
    }

    /// <summary> Logs that there is no store and answers false (not rated). </summary>
    public void Rate(Action<bool> callback, bool force)
    {
        Debug.Log("AndroidSDK.Rate: no store here, not rated");
        if (callback != null)
        {
            callback(false);
        }
    }
}
