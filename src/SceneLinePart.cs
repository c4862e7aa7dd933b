/*
 * Lays out the obstacles of one segment on a hexagonal grid. Creat first floods the grid from cell
 * (0,0), marking cells inside size as free (0) and cells in the edge band as −1. It then grows one
 * connected cluster from a random start cell, spawning one obstacle per entry in types, each with
 * a number drawn from points. Every cell left at 0 or −1 gets a deadBlock. After DeleteAll, Update
 * calls DestroyEntity on a child entity each frame and destroys the GameObject once no child
 * entity remains.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SceneLinePart : MonoBehaviour
{
    [SerializeField] AEntity deadBlock;

    [SerializeField] AEntity block;
    [SerializeField] AEntity item;
    [SerializeField] AEntity blow;
    [SerializeField] AEntity laser;

    bool isDeleted;
    [SerializeField] float edgeX = 3;
    [SerializeField] float edgeY = 0;
    /// <summary>
    /// Segment extent in local units. A cell is usable only when its centre lies strictly inside
    /// half of x and half of y.
    /// </summary>
    public Vector3 size = new Vector3(15, 19, 300);
    public float radius = 4.2f;

    [SerializeField] Dictionary<Vector2Int, int> allSlots = new Dictionary<Vector2Int, int>();
    List<Vector2Int> allFilled = new List<Vector2Int>();
    /// <summary>
    /// Column spacing is 1.5 × radius, which is 6.3 with the default radius of 4.2.
    /// </summary>
    public float offsetX
    {
        get
        {
            return radius * 1.5f;
        }
    }
    /// <summary>
    /// Row spacing is radius × √3, about 7.27 with the default radius.
    /// </summary>
    public float offsetY
    {
        get
        {
            return radius * Mathf.Sqrt(3.0f);
        }
    }

    internal void DeleteAll()
    {
        isDeleted = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isDeleted)
        {
            AEntity e = GetComponentInChildren<AEntity>();
            if (e != null)
            {
                e.DestroyEntity();
           }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    [ContextMenu("Test")]
    void Test()
    {
        // Editor menu test: fills GameDefine.ObstacleCount_Max cells with type 1, numbered 0 to 10
        // under the default count of 11.
        List<int> types = new List<int>();
        List<int> points = new List<int>();
        for (int i = 0; i < GameDefine.ObstacleCount_Max; i++)
        {
            types.Add(1);
            points.Add(i);
        }
        Creat(types, points);
    }

    /// <summary>
    /// Both lists are consumed, one entry per placed obstacle, so the caller gets them back
    /// shorter.
    /// </summary>
    internal void Creat(List<int> types, List<int> points)
    {
        CreatPoints();
        // The start position is drawn inside size, inset by half a cell spacing on each side, and
        // GetPoint snaps it to a cell. If that cell is not free, nothing is placed and every cell
        // gets a deadBlock.
        Vector2Int firstPoint = GetPoint(UnityEngine.Random.Range(-(size.x - offsetX) / 2.0f, (size.x - offsetX) / 2.0f), UnityEngine.Random.Range(-(size.y - offsetY) / 2.0f, (size.y - offsetY) / 2.0f));
        // allFilled holds the fill order of this run only; OnDrawGizmos colours cells by their
        // index in it.
        allFilled.Clear();
        FillPoint(firstPoint, types, points, allFilled);
        foreach (var point in allSlots.Keys)
        {
            if (allSlots[point] <= 0)
            {
                // The int overload of Random.Range excludes its maximum, so dead blocks sit 10 to
                // 1 whole units behind the segment's z. Obstacles use the float range instead.
                Manager_SceneObjects.Instance.Creat(deadBlock, transform, GetPos(point) + Vector3.forward * (this.transform.position.z + UnityEngine.Random.Range(-10, 0)), Vector3.zero);
            }
        }
    }

    /// <summary>
    /// A depth-first fill. It claims start only when the cell is free, unvisited and types remain.
    /// It then draws a random type and a separate random number and spawns the matching prefab: 3
    /// gives blow, 2 gives item, and anything else gives block. After that it recurses into the
    /// neighbours in random order. The fill can stop with types left over when no free neighbour
    /// remains.
    /// </summary>
    void FillPoint(Vector2Int start, List<int> types, List<int> points, List<Vector2Int> filled)
    {
        if (allSlots.ContainsKey(start) && allSlots[start] == 0 && !filled.Contains(start) && types.Count > 0)
        {
            filled.Add(start);
            int randType = UnityEngine.Random.Range(0, types.Count);
            int randScore = UnityEngine.Random.Range(0, points.Count);
            int type = types[randType];
            // The type is stored in the slot so the dead-block pass skips the cell. A type of 0
            // would leave the slot looking free, so that cell would also get a deadBlock.
            allSlots[start] = type;

            if (type == 3)
            {
                PropObstacle o = (PropObstacle)Manager_SceneObjects.Instance.Creat(blow, transform, GetPos(start) + Vector3.forward * (this.transform.position.z + UnityEngine.Random.Range(-10f, 0f)), Vector3.zero);
                o.SetNumber(points[randScore]);
            }
            else if (type == 2)
            {
                PropObstacle o = (PropObstacle)Manager_SceneObjects.Instance.Creat(item, transform, GetPos(start) + Vector3.forward * (this.transform.position.z + UnityEngine.Random.Range(-10f, 0f)), Vector3.zero);
                o.SetNumber(points[randScore]);
            }
            else
            {
                PropObstacle o = (PropObstacle)Manager_SceneObjects.Instance.Creat(block, transform, GetPos(start) + Vector3.forward * (this.transform.position.z + UnityEngine.Random.Range(-10f, 0f)), Vector3.zero);
                o.SetNumber(points[randScore]);
            }
            UnityEngine.Debug.Log(start + " , " + types[randType] + " , " + points[randScore]);
            // Removing the used entries shrinks the shared lists, and that is how deeper calls
            // know how many obstacles are still to place.
            types.RemoveAt(randType);
            points.RemoveAt(randScore);

            var near = GetNear(start);
            while (types.Count > 0 && near.Count > 0)
            {
                int rand = UnityEngine.Random.Range(0, near.Count);
                var nextPoint = near[rand];
                near.RemoveAt(rand);
                // Checked again here because a deeper call may have claimed this neighbour after
                // the list was built.
                if (allSlots.ContainsKey(nextPoint) && allSlots[nextPoint] == 0 && !filled.Contains(nextPoint))
                {
                    FillPoint(nextPoint, types, points, filled);
                }
            }
        }
    }


    void CreatPoints()
    {
        allSlots.Clear();
        CreatPoint(Vector2Int.zero);
    }

    Vector3 GetPos(Vector2Int point)
    {
        // Columns are offsetX apart, and each column is shifted down by half a row. With the
        // defaults, (2,1) maps to (12.6, 0).
        return new Vector3(point.x * offsetX, (point.y - point.x * 0.5f) * offsetY, 0);
    }
    Vector2Int GetPoint(float posX, float posY)
    {
        int ox = Mathf.RoundToInt(posX / offsetX);
        // The inverse of GetPos: it rounds the column first, then adds back that column's half-row
        // shift before rounding the row. For (12.6, 0) this gives ox = 2 and oy = round((0 + 7.27)
        // / 7.27) = 1.
        int oy = Mathf.RoundToInt((posY + ox * 0.5f * offsetY) / offsetY);
        return new Vector2Int(ox, oy);
    }
    /// <summary>
    /// The six neighbours under this layout: up and down within the column, (+1,+1) and (+1,0) to
    /// the right, and (−1,0) and (−1,−1) to the left.
    /// </summary>
    List<Vector2Int> GetNear(Vector2Int point)
    {
        List<Vector2Int> near = new List<Vector2Int>();
        near.Add(point + Vector2Int.up);
        near.Add(point + Vector2Int.down);
        near.Add(point + Vector2Int.right);
        near.Add(point + Vector2Int.right + Vector2Int.up);
        near.Add(point + Vector2Int.left);
        near.Add(point + Vector2Int.left + Vector2Int.down);
        return near;

    }
    /// <summary>
    /// Floods outward from (0,0). Each cell is added once: as 0 when its centre is inside size, or
    /// as −1 when it falls in the extra edgeX/edgeY band. Cells beyond the band stop the recursion.
    /// With edgeY at 0 the band exists only on the left and right.
    /// </summary>
    void CreatPoint(Vector2Int start)
    {
        var ps = GetPos(start);
        if (!allSlots.ContainsKey(start) && Mathf.Abs(ps.x) < size.x / 2.0f + edgeX && Mathf.Abs(ps.y) < size.y / 2.0f + edgeY)
        {
            if (Mathf.Abs(ps.x) < size.x / 2.0f && Mathf.Abs(ps.y) < size.y / 2.0f)
            {
                allSlots.Add(start, 0);
            }
            else
            {
                allSlots.Add(start, -1);
            }
            foreach (var near in GetNear(start))
            {
                CreatPoint(near);
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0, 1, 0, 0.2f);
        Gizmos.DrawCube(transform.position, size);
        var near = GetNear(Vector2Int.zero);
        foreach (var item in allSlots.Keys)
        {
            Gizmos.color = Color.white;
             // Edge cells are drawn black and type-1 cells shade from red to green by fill order;
             // every other cell is drawn white.
             if(allSlots[item] == -1)
            {
                Gizmos.color = Color.black;
            }
            else if(allSlots[item] == 1)
            {
                Gizmos.color = Color.Lerp(Color.red, Color.green, 1.0f * allFilled.IndexOf(item) / allFilled.Count);
            }
            Gizmos.DrawWireSphere(GetPos(item), radius);
        }
    }

    //find obstacle with min numbervalue to creat player
    public Vector3 GetMinObstaclePos()
    {
        // Returns the first text mesh position of the child obstacle with the smallest NumValue. A
        // tie keeps the earlier obstacle, and with no obstacles the result is Vector3.zero.
        PropObstacle[] props = transform.GetComponentsInChildren<PropObstacle>();

        Vector3 playerPos = Vector3.zero;
        int minNumber = int.MaxValue;
        foreach (PropObstacle prop in props)
        {
            if (prop.NumValue < minNumber)
            {
                minNumber = prop.NumValue;
                playerPos = prop.TextMeshs[0].transform.position;
            }
        }
        return playerPos;
    }
}
