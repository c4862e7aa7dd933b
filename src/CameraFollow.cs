/*
 * Keeps the camera on its Player target each late frame and pulls the z distance further out while
 * DeathTween is set.
 */
using System;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Player target;
    public Vector3 posOffset;

    public bool DeathTween = false;
    float rate = 0;
    [Range(1, 10f)]
    public float timeLength;

    public float camDepthSmooth = 2.0f;

    public float cameraMoveSpeed = 5.0f;

    public void Init()
    {
    }

    void LateUpdate()
    {
        // rate moves toward 2 while DeathTween is on and back toward 1 otherwise, at timeLength
        // per second. From 1 with timeLength 2, the offset doubles in 0.5 s.
        rate = Mathf.MoveTowards(rate, DeathTween ? 2 : 1, timeLength * Time.deltaTime);
        if (target != null)
        {
            Vector3 playerMove = target.transform.position;
            float x = playerMove.x *0.1f;
            float y = playerMove.y*0.1f;

            float z = target.transform.position.z + posOffset.z*rate;
            transform.position = new Vector3(x, y, z);

            transform.LookAt(target.transform.position + Vector3.forward * 100.0f, Vector3.up);
        }


    }
}
