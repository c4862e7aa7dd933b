/*
 * Streams the level along z around the player. UpdateScene, called each frame with the player
 * position, maps z to tile indices. It keeps line parts of length partZ for the tile before, at
 * and after the player, and floors of length floorZ for GameDefine.FloorMaps tiles starting at the
 * player's tile. Tiles that fall out of range leave the dictionaries and are queued, and each call
 * deletes at most one queued line part and one queued floor. New line parts are cloned from the
 * "Line" child and filled by BuildRule. Start must find the "Down" and "Line" children before any
 * update.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager_Scene : MonoBehaviour
{
    #region --字段--
    #endregion
    #region --事件--
    #endregion
    #region --语言文字--
    /// <summary>
    /// 可重生点
    /// </summary>
    private GameObject rootLine;
    /// <summary>
    /// 地板
    /// </summary>
    private Transform FloorRoot;
    #endregion

    #region --属性--
    /// <summary>
    /// Line parts keyed by tile index; the part for key k is placed at z = (k + 1) * partZ + 50.
    /// </summary>
    public Dictionary<int, SceneLinePart> aseet = new Dictionary<int, SceneLinePart>();
    private Dictionary<int, GameObject> floors = new Dictionary<int, GameObject>();
    List<GameObject> RecycleFloor = new List<GameObject>();

    /// <summary>
    /// InitScene resets both to -1, so the next update for any other tile rebuilds.
    /// </summary>
    private int nowPartZ = -1;
    private int nowFloorZ = -1;
    private SceneLinePart sceneLine;
    public float partZ = 6f;
    public float floorZ = 20f;
    public void InitScene()
    {
        // Overrides the inspector value with the game constant; floorZ keeps its serialized value.
        partZ = GameDefine.PartZ;

        nowFloorZ = -1; nowPartZ = -1;
    }
    public Vector3 GetNowLine(Vector3 playerPos)
    {
        Vector3 vec = Vector3.zero;
        // Subtracting 50 matches the offset in GetPartPosition. For example, with partZ 6, a
        // player at z 80 looks up key floor((80 - 50) / 6) = 5, a part placed at 86.
        int playerZ = GetPosInTile(playerPos.z - 50, partZ);
        if (aseet.ContainsKey(playerZ))
        {
            vec = aseet[playerZ].GetMinObstaclePos();
        }
        return vec;
    }

    #endregion

    #region --事件函数--
    void Start()
    {
        FloorRoot = transform.Find("Down");
        rootLine = transform.Find("Line").gameObject;
    }

    void Update()
    {
    }
    #endregion

    #region --函数--

    private int GetPosInTile(float point, float cellSize)
    {
        // Uses floor, so negative points map to negative tiles: -0.5 / 6 gives -1, not 0.
        return Mathf.FloorToInt(point / cellSize);
    }
    private SceneLinePart GetPart(int z)
    {
        // Creates the line part on demand, so the lookup below finds a stored part.
        if (!HavePart(z))
            OnCreateLine(z);
        return aseet[z];
    }
    private bool HavePart(int z)
    {
        if (!aseet.ContainsKey(z))
            return false;
        return true;
    }

    List<SceneLinePart> trash = new List<SceneLinePart>();
    private void RemovePartZ(int z)
    {
        if (aseet.ContainsKey(z))
        {
            trash.Add(aseet[z]);
            aseet.Remove(z);
        }
    }
    private void RemoveFloorZ(int z)
    {
        if (floors.ContainsKey(z))
        {
            RecycleFloor.Add(floors[z]);
            floors.Remove(z);
        }
    }
    public void UpdateScene(Vector3 viewWorldPosition)
    {
        SetMapFromPart(GetPosInTile(viewWorldPosition.z, partZ));
        SetMapFromFloor(GetPosInTile(viewWorldPosition.z, floorZ));
    }

    private void SetMapFromFloor(int zPoint)
    {
        #region --回收冗余地板--
        // Only the oldest queued floor is destroyed on each call.
        if (RecycleFloor.Count > 0)
        {
            DestroyImmediate(RecycleFloor[0]);
            RecycleFloor.RemoveAt(0);
        }
        #endregion
        if (zPoint != nowFloorZ)
        {
            #region --删除小于当前点的地图--
            foreach (var item in new List<int>(floors.Keys))
            {
                // Keeps keys zPoint through zPoint + FloorMaps - 1.
                if (zPoint > item || item >= zPoint + GameDefine.FloorMaps)
                {
                    RemoveFloorZ(item);
                }
            }
            #endregion
            // The inner loop fills every missing key in range, so after one pass floors holds
            // exactly those keys.
            while (floors.Count < GameDefine.FloorMaps)
            {
                for (int z = zPoint; z < zPoint + GameDefine.FloorMaps; z++)
                {
                    GameObject part;
                    if (floors.ContainsKey(z))
                    {
                        part = floors[z];
                    }
                    else
                    {
                        // Each missing tile gets a fresh copy of the "Floor" template child;
                        // removed floors are not reused.
                        part = Instantiate(FloorRoot.transform.Find("Floor").gameObject, FloorRoot);
                        floors.Add(z, part);
                    }
                    part.transform.position = GetFloorPosition(z);
                    part.SetActive(true);
                    part.name = "" + z;
                }
            }
            nowFloorZ = zPoint;
        }
    }

    private void SetMapFromPart(int zPoint)
    {
        #region --回收冗余场景--
        if (trash.Count > 0)
        {
            SceneLinePart part = trash[0];
            part.DeleteAll();
            trash.RemoveAt(0);
        }
        #endregion
        // Line parts only change while a round runs and the tile differs from the last one
        // handled; the trash drain above runs either way.
        if (Manager_Game.Instance.isGameRounding && zPoint != nowPartZ)
        {
            #region --删除小于当前点的地图--
            foreach (var item in new List<int>(aseet.Keys))
            {
                // Keeps keys zPoint - 1 through zPoint + 1.
                if (zPoint - 1 > item || item > zPoint + 1)
                {
                    RemovePartZ(item);
                }
            }
            #endregion
            while (aseet.Count < 3)
            {
                // For example, zPoint 0 keeps keys -1, 0 and 1, placed at z 50, 56 and 62 with
                // partZ 6.
                for (int z = zPoint - 1; z < zPoint + 2; z++)
                {
                    //part已经生成/或生成
                    SceneLinePart part = GetPart(z);
                   
                    //修改坐标
                    part.transform.position = GetPartPosition(z + 1);
                }
            }
            nowPartZ = zPoint;
        }
    }

    Vector3 GetFloorPosition(int z)
    {
        // Floor k starts at z = k * floorZ, for example 40 for k = 2 with floorZ 20.
        return Vector3.forward * (floorZ) * z;
    }

    Vector3 GetPartPosition(int z)
    {
        return  Vector3.forward * z  * partZ + Vector3.forward * 50;
    }

    internal void OnCreateLine(int z)
    {
        GameObject obj = Instantiate(rootLine, transform);
        obj.name = "line" + z;
        // Also stores the most recently created part in sceneLine.
        sceneLine = obj.GetComponent<SceneLinePart>();

        CreatLinePart(z, obj.transform);
        // Guards against duplicate keys, but the new object is created even when the key already
        // exists.
        if (!aseet.ContainsKey(z))
        {
            aseet.Add(z, sceneLine);
        }
    }

    private void CreatLinePart(int index, Transform root)
    {
        BuildRule.Instance().GetCreatRule(index, root);
    }
    /// <summary>
    /// Deletes live parts and floors immediately instead of queuing them; nowPartZ and nowFloorZ
    /// are left for InitScene to reset.
    /// </summary>
    public void DeletAll()
    {
        sceneLine = null;
        foreach (SceneLinePart item in this.aseet.Values)
        {
            item.DeleteAll();
        }
        this.aseet.Clear();
        foreach (GameObject item in this.floors.Values)
        {
            Destroy(item);
        }
        foreach (GameObject item in this.RecycleFloor)
        {
            Destroy(item);
        }
        this.floors.Clear();
        RecycleFloor.Clear();
    }
    #endregion

}
