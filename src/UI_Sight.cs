/*
 * Keeps a crosshair on screen in front of the player's plane and a marker on the nearest obstacle
 * point. It works in LateUpdate, so both follow the plane's position for that frame.
 */
using UnityEngine;
using UnityEngine.UI;

internal class UI_Sight : UI_Base
{
    [SerializeField] Transform sight;
    [SerializeField] Transform minObstacle;

    private void Awake()
    {
        transform.localScale = Vector3.one * Mathf.Min(Screen.width / 1080.0f, Screen.height / 1920.0f);
    }
    void LateUpdate()
    {
        //飞机存在时候
        if (Manager_Game.Instance.Player)
        {
            //最近射线位置
            Vector3 rayPos = Manager_Game.Instance.nowBeforeLine;
            //飞机位置
            Vector3 playerPos = Manager_Game.Instance.Player.transform.position;
            //距离计算
            float distance = rayPos == Vector3.zero ? 200 : Vector3.Distance(rayPos, playerPos);
            // A zero ray position stands for no obstacle: the crosshair then sits 200 units ahead
            // and the marker is hidden.
            Vector3 worldPos = playerPos + Manager_Game.Instance.Player.Model.transform.forward * distance;

            Vector3 viewPos = Camera.main.WorldToViewportPoint(worldPos);

            // Viewport coordinates from 0 to 1 are multiplied by the screen size to get pixel
            // positions.
            viewPos = new Vector3(viewPos.x * Screen.width, viewPos.y * Screen.height, 0);
            //UI同步
            sight.position = viewPos;

            minObstacle.gameObject.SetActive(rayPos != Vector3.zero);
            Vector3 rayViewPos = Camera.main.WorldToViewportPoint(rayPos);

            rayViewPos = new Vector3(rayViewPos.x * Screen.width, rayViewPos.y * Screen.height, rayViewPos.z);

            minObstacle.position = rayViewPos;
            // Beyond a depth of 60 the marker is normal size; nearer, it grows, e.g. depth 30
            // gives scale 3, up to 5 at zero depth.
            if (rayViewPos.z > 60)
            {
                minObstacle.localScale = Vector3.one;
            }
            else if (rayViewPos.z < 60)
            {
                minObstacle.localScale = Vector3.one * Mathf.Lerp(5.0f, 1.0f, rayViewPos.z / 60.0f);
            }
        }
    }
}
