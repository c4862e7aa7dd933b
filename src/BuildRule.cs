/*
 * Singleton that decides each new obstacle row while a round is running. It counts rows, chooses
 * type 1 blocks plus a type 2 entry every ItemObstacleCycleIndex rows and a type 3 entry every
 * BoomObstacleCycleIndex rows, and gives each entry a score that grows with the row count and the
 * saved power and speed upgrade levels. GetCreatRule must call GetBlockTypes before
 * GetBlockPoints, because the first advances lineCount and the second reads it. ResetData zeroes
 * the counters so scoring restarts from row one.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 障碍物生产规则
/// </summary>
public class BuildRule
{
    EntityManager blockManager;
    EntityManager itemManager;
    EntityManager laserManager;
    EntityManager boomManager;
    int lineCount = 0;
    int itemCount = 0;
    int blowBlockCount = 0;
    static BuildRule instance;
    float blocklength=0.5f;
    private BuildRule()
    {
    }
    public static BuildRule Instance()
    {
        if (instance == null)
        {
            instance = new BuildRule();
        }
        return instance;
    }
    /// <summary>
    /// Builds the rule.
    /// 障碍物游戏难度生成算法
    /// </summary>
    /// <returns>The rule.</returns>
    /// <param name="index">Index.障碍物的ID</param>
    /// <param name="root">Root.障碍物实体的节点</param>
    public List<AEntity> GetCreatRule(int index, Transform root)
    {
        // Nothing is built outside a running round or for a negative index, and the method returns
        // null in every case.
        if (Manager_Game.Instance.isGameRounding)
        {
            if (index >= 0)
            {
				List<int> typeIDs=GetBlockTypes();
				List<int> pointValue=GetBlockPoints(typeIDs.Count);
                Debug.Log("NewLine ：" + lineCount + " " +typeIDs+" "+pointValue);
                root.GetComponent<SceneLinePart>().Creat(typeIDs,pointValue);
            }
        }
        return null;

    }
    #region 障碍物生成细节设计
    /// <summary>
    /// 计算障碍特性
    /// </summary>
    private int GetObstacleBasicScore()
    {
        int atk = Mathf.RoundToInt(GameDefine.basicAtk + GameSave.Instance().PowerStrengthenLevel * GameDefine.promoteAtk);
        float rpm = GameDefine.basicRpm + GameSave.Instance().SpeedStrengthenLevel * GameDefine.promoteRpm;
        // Example: atk 10 and rpm 120 give 20 per second; a promote rate of 1.05 on row 2 gives 20
        // × 1.1025 = 22.05, which rounds to 22.
        return Mathf.RoundToInt((atk * rpm) / 60 * Mathf.Pow(GameDefine.ObstacleScorePromoteRate, lineCount));//攻击力*攻击频率*障碍物递增系数
    }
    /// <summary>
    /// 计算这一行障碍最终生成什么类型以及他们的数量
    /// </summary>
    /// <returns>The block types.</returns>
    List<int> GetBlockTypes()
    {
        lineCount++;
        List<int> types = new List<int>();
        // sin² stays between 0 and 1, so after rounding a row holds from ObstacleCount_Min to
        // ObstacleCount_Min + ObstacleCount_Max type 1 blocks.
        int  count = Mathf.RoundToInt(GameDefine.ObstacleCount_Min+ Mathf.Pow(Mathf.Sin(lineCount / GameDefine.BuildCycleRate * Mathf.PI), 2)*GameDefine.ObstacleCount_Max);
  
        for (int i = 0; i < count; i++)
            types.Add(1);
		if (lineCount % GameDefine.ItemObstacleCycleIndex == 0)
        {
            types.Add(2);
            itemCount++;
        }
		if (lineCount % GameDefine.BoomObstacleCycleIndex == 0)
        {
            types.Add(3);
			blowBlockCount++;
        }
        return types;
    }
    /// <summary>
    /// 计算这一行一每个障碍物的分数
    /// </summary>
    /// <param name="count">障碍物个数</param>
    /// <returns></returns>
    List<int> GetBlockPoints(int count)
    {
        List<int> result = new List<int>();
		for (int i = 0; i < count; i++)
            result.Add(Mathf.RoundToInt(GetObstacleBasicScore() * (GameDefine.ObstacleScoreOffsetRate/100f) / count * (i + 1)));
        return result;
    }
    #endregion
    public void ResetData()
    {
        lineCount = 0;
		itemCount = 0;
		blowBlockCount = 0;
    }
}
