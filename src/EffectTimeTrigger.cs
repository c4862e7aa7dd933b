/*
 * Deactivates its GameObject once more than timeLong seconds have passed since it was last
 * enabled, and invokes OnFinish first. OnFinish is cleared after that one call, so a re-enabled
 * effect needs a new handler.
 */
using System;
using UnityEngine;

public class EffectTimeTrigger : MonoBehaviour
{

    public float timeLong = 1.0f;
    float time;
    public Action OnFinish;
    private void OnEnable()
    {
        time = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - time > timeLong)
        {
            if (OnFinish != null)
            {
                OnFinish.Invoke();
                OnFinish = null;
            }
            gameObject.SetActive(false);
        }
    }
}
