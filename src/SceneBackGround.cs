/*
 * Background builder: Setup, run from the context menu, clears root and fills the outer ring of a
 * countCell grid around a partSize region with randomly scaled and jittered copies of model. Start
 * swaps renderer materials that match the render-effect manager's fields for its matching
 * properties.
 */
using System;
using UnityEngine;

/// <summary> 场景背景 </summary>
public class SceneBackGround : MonoBehaviour
{
    /* 字段 */

    /// <summary> 模型预置体 </summary>
    public GameObject model;
    /// <summary> 存储容器 </summary>
    public Transform root;

    /// <summary> 模块数量 </summary>
    public Vector3Int countCell;
    /// <summary> 场景大小 </summary>
    public Vector3 partSize;
    [Range(0, 1)]
    public float randomOffsetRate = 1;
    [Range(0, 1)]
    public float sizeRandomRateMin = 0.7f;
    [Range(0, 1)]
    public float sizeRandomRateMax = 1.2f;


    /* 方法 */

    /// <summary> 初始化 </summary>
    void Start()
    {
        MeshRenderer[] meshRenderer = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshRenderer.Length; i++)
        {
            if (meshRenderer[i].sharedMaterial == Manager_RenderEffect.current.backGroundCube)
            {
                meshRenderer[i].sharedMaterial = Manager_RenderEffect.current.BackGroundCube;
                meshRenderer[i].material = Manager_RenderEffect.current.BackGroundCube;
            }
            if (meshRenderer[i].sharedMaterial == Manager_RenderEffect.current.backGroundPanel)
            {
                meshRenderer[i].sharedMaterial = Manager_RenderEffect.current.BackGroundPanel;
                meshRenderer[i].material = Manager_RenderEffect.current.BackGroundPanel;
            }
        }
    }

    /// <summary> 创造场景 </summary>
    [ContextMenu("Setup")]
    void Setup()
    {

        // Deleting from the last child keeps the remaining indices valid.
        for (int i = root.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(root.transform.GetChild(i).gameObject);
        }
        // x and y divide by count minus 2 and z by the full count: countCell (6, 6, 10) with
        // partSize (40, 40, 100) gives cells of 10.
        var size = new Vector3(partSize.x / (countCell.x - 2), partSize.y / (countCell.y - 2), partSize.z / countCell.z);
        // Half a cell when the count is even and 0 when it is odd, so the grid stays centred.
        var startX = size.x / 2 * (1 - countCell.x % 2);
        var startY = size.y / 2 * (1 - countCell.y % 2);
        var startZ = size.z / 2 * (1 - countCell.z % 2);
        var minScale = Mathf.Min(size.x, size.y, size.z);
        // Index ranges are centred: a count of 6 runs from -3 to 2, and a count of 5 from -2 to 2.
        for (int z = -Mathf.FloorToInt((float)countCell.z / 2); z < Mathf.FloorToInt((float)countCell.z / 2) + countCell.z % 2; z++)
            for (int x = -Mathf.FloorToInt((float)countCell.x / 2), ex = Mathf.FloorToInt((float)countCell.x / 2) + countCell.x % 2 - 1; x <= ex; x++)    //两边减一是为了不生成侧边封口的背景块
                for (int y = -Mathf.FloorToInt((float)countCell.y / 2), ey = Mathf.FloorToInt((float)countCell.y / 2) + countCell.y % 2 - 1; y <= ey; y++)
                    if (x == -Mathf.FloorToInt((float)countCell.x / 2) || x == Mathf.FloorToInt((float)countCell.x / 2) + countCell.x % 2 - 1
                        || y == -Mathf.FloorToInt((float)countCell.y / 2) || y == Mathf.FloorToInt((float)countCell.y / 2) + countCell.y % 2 - 1)  //如果是最外层
                    {
                        // Base size is the smallest cell side, scaled by a random factor.
                        var scale = minScale * UnityEngine.Random.Range(sizeRandomRateMin, sizeRandomRateMax);
                        // Jitter stays within the cell's leftover width, scaled by
                        // randomOffsetRate.
                        var tempX = startX + x * size.x + UnityEngine.Random.Range(-randomOffsetRate, randomOffsetRate) * (size.x - scale) / 2;
                        // For cells off the top and bottom rows, a block inside the central region
                        // is pushed to its edge: partSize.x 40 and scale 8 put that edge at ±24.
                        if (y < ey && y > -Mathf.FloorToInt((float)countCell.y / 2))//不为括口的场景
                            if (Mathf.Abs(tempX) < (scale + partSize.x) / 2)    //落入中间区域时需要进行修正
                                tempX = Mathf.Sign(tempX) * (scale + partSize.x) / 2;
                        var tempY = startY + y * size.y + UnityEngine.Random.Range(-randomOffsetRate, randomOffsetRate) * (size.y - scale) / 2;
                        if (x < ex && x > -Mathf.FloorToInt((float)countCell.x / 2))
                            if (Mathf.Abs(tempY) < (scale + partSize.y) / 2)
                                tempY = Mathf.Sign(tempY) * (scale + partSize.y) / 2;
                        // Depth jitter uses a third of the leftover rather than half.
                        var tempZ = startZ + z * size.z + UnityEngine.Random.Range(-randomOffsetRate, randomOffsetRate) * (size.z - scale) / 3;

                        // Each copy is parented to root, so the next Setup removes it.
                        var newObj = GameObject.Instantiate(model, root.transform);
                        newObj.transform.localPosition = new Vector3(tempX, tempY, tempZ);
                        newObj.transform.localScale = Vector3.one * scale;
                    }
    }
}
