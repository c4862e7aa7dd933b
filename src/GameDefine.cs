/*
 * A static store of gameplay tuning values and rating-prompt texts that the rest of the game reads
 * and can overwrite. Most entries are public fields or plain pass-through properties with no
 * checks. Two properties work out upgrade prices from the GameSave levels, and one scales
 * controller sensitivity by a modifier.
 */
using UnityEngine;
public static class GameDefine
{
    /// <summary>
    /// The price of the next power upgrade is 62 × 1.618^(level+1), rounded. At level 0 that is
    /// 100.3, which rounds to 100. At level 1 it is 62 × 2.618 ≈ 162.3, which rounds to 162.
    /// </summary>
    public static int GetGoldForStrengthenPower
    {
        get
        {
            float gold = BasicGoldForStrengthenPower * Mathf.Pow(BasicRateForStrengthenPower,GameSave.Instance().PowerStrengthenLevel + 1);
            return Mathf.RoundToInt(gold  );
        }
    }

    //对于每次体力的升级
    public static int GetGoldForStrengthenSpeed
    {
        get
        {
            // This uses the same formula with the speed constants and SpeedStrengthenLevel. With
            // the current defaults, both upgrades cost the same at equal levels.
            float gold = BasicGoldForStrengthenSpeed * Mathf.Pow(BasicRateForStrengthenSpeed, GameSave.Instance().SpeedStrengthenLevel + 1);
            return Mathf.RoundToInt(gold  );
        }
    }

    //玩家基础属性
    public static int basicAtk = 1;     //每颗子弹的攻击力基础
    public static float basicRpm = 300;  //每分钟子弹发射数基础
    //玩家型号加强            
    public static int promoteAtk = 1;    //飞机加强攻击力
    public static float promoteRpm = 60;   //飞机加强后子弹发射频率
    //玩家道具效果
    public static float ItemSpeedUpRange = 100;
    public static float ItemPowerUpRange = 100;
    public static float ItemUpKeepTime = 10;

    //障碍物破坏时获得的无敌时间
    public static float immnueSpeedUp = 2;
    //强升升级金币影响参数
    public static int BasicGoldForStrengthenPower = 62;
    /// <summary>
    /// The price is multiplied by this factor for each level. Any value above 1 makes every upgrade
    /// cost more than the one before.
    /// </summary>
    public static float BasicRateForStrengthenPower = 1.618f;
    //速度升级金币影响参数
    public static int BasicGoldForStrengthenSpeed = 62;
    public static float BasicRateForStrengthenSpeed = 1.618f;
    //玩家移动范围，弧度
    public static float SceneMoveRadius_Width = 6;
    public static float SceneMoveRadius_Hight = 7;
    //飞机弹药最大射击距离
    public static float ShootingRange = 400;
    public static float ShootingOffset = 5;
    //弹药速度
    public static float bulletSpeed = 200;
    //游戏速度
    public static float PlaneSpeed_Min = 20;
    public static float PlaneSpeed_Max = 100;
    public static float UpperLimit_Time = 210; //游戏速度 "时间到达时极限速度"

    /// <summary>
    /// The raw base value; every read goes through ControllerSensibility, which applies
    /// controllerrate.
    /// </summary>
    static float controllerSensibility = 1.5f;
    public static float controllerrate = 0;
    /// <summary>
    /// The getter returns base × (1 + controllerrate): a base of 1.5 with a rate of 0.2 gives 1.8.
    /// The setter replaces only the base, so reading back after a set returns the scaled value, not
    /// the one written.
    /// </summary>
    public static float ControllerSensibility
    {
        get
        {
            return controllerSensibility*(1+ controllerrate);
        }
        set
        {
            controllerSensibility = value;
        }
    }

    static int floorMaps = 7;

    public static int FloorMaps
    {
        get
        {
            return floorMaps;
        }

        set
        {
            floorMaps = value;
        }
    }
    static float wudiSpeed = 25.0f;
    //障碍物数量max
    public static int ObstacleCount_Max = 11;
    public static int ObstacleCount_Min = 3;
    //障碍物每个周期时间，随难度提升降低
    public static float BuildCycleRate = 5;
    public static float ObstacleScoreCurve = 1.1f;
    public static float ObstacleScoreOffsetRate = 300;
    public static float ObstacleScorePromoteRate = 1.05f;
    public static int BoomObstacleCycleIndex = 8;
    public static int ItemObstacleCycleIndex = 5;

    static float partZ = 200;
    public static float PartZ
    {
        get
        {
            return partZ;
        }

        set
        {
            partZ = value;
        }
    }

    // 随机道具数量下限
    static int ranCountMin = 5;
    /// <summary>
    /// Neither setter keeps RanCountMin at or below RanCountMax; anything that assigns both has to
    /// keep that order itself.
    /// </summary>
    public static int RanCountMin
    {
        get
        {
            return ranCountMin;
        }

        set
        {
            ranCountMin = value;
        }
    }

    // 随机道具数量上限
    static int ranCountMax = 7;
    public static int RanCountMax
    {
        get
        {
            return ranCountMax;
        }

        set
        {
            ranCountMax = value;
        }
    }

    static int baseStarNum = 1;
    internal static int BaseStarNum
    {
        get
        {
            return baseStarNum;
        }

        set
        {
            baseStarNum = value;
        }
    }

    /// <summary>
    /// Texts for a rating prompt: the title, the body, the accept button, the decline button and
    /// the thank-you message.
    /// </summary>
    static string rateTitleStr = "玩的开心吗？";
    static string rateTextStr= "给我们个暖心评价吧，有了您的评价我们会做的更好~";
    static string rateSuccessStr = "现在就去";
    static string rateFailedStr = "以后再说";
    static string rateOkText = "谢谢！";
    internal static string RateTitleStr
    {
        get
        {
            return rateTitleStr;
        }

        set
        {
            rateTitleStr = value;
        }
    }

    internal static string RateTextStr
    {
        get
        {
            return rateTextStr;
        }

        set
        {
            rateTextStr = value;
        }
    }

    internal static string RateSuccessStr
    {
        get
        {
            return rateSuccessStr;
        }

        set
        {
            rateSuccessStr = value;
        }
    }

    internal static string RateFailedStr
    {
        get
        {
            return rateFailedStr;
        }

        set
        {
            rateFailedStr = value;
        }
    }

    internal static string RateOkText
    {
        get
        {
            return rateOkText;
        }

        set
        {
            rateOkText = value;
        }
    }
    /// <summary>
    /// A second set of prompt texts, each starting with the same value as its counterpart above.
    /// Each can be replaced on its own through its setter.
    /// </summary>
    static string rateTitleStrIllegal = "玩的开心吗？";
    static string rateTextStrIllegal= "给我们个暖心评价吧，有了您的评价我们会做的更好~";
    static string rateSuccessStrIllegal = "现在就去";
    static string rateFailedStrIllegal = "以后再说";
    static string rateOkTextIllegal = "谢谢！";
    internal static string RateTitleStrIllegal
    {
        get
        {
            return rateTitleStrIllegal;
        }

        set
        {
            rateTitleStrIllegal = value;
        }
    }

    internal static string RateTextStrIllegal
    {
        get
        {
            return rateTextStrIllegal;
        }

        set
        {
            rateTextStrIllegal = value;
        }
    }

    internal static string RateSuccessStrIllegal
    {
        get
        {
            return rateSuccessStrIllegal;
        }

        set
        {
            rateSuccessStrIllegal = value;
        }
    }

    internal static string RateFailedStrIllegal
    {
        get
        {
            return rateFailedStrIllegal;
        }

        set
        {
            rateFailedStrIllegal = value;
        }
    }

    internal static string RateOkTextIllegal
    {
        get
        {
            return rateOkTextIllegal;
        }

        set
        {
            rateOkTextIllegal = value;
        }
    }

    //底部banner空缺判定开关
    static bool bannerGap;
    public static bool BannerGap
    {
        get
        {
            return bannerGap;
        }

        set
        {
            bannerGap = value;
        }
    }

    static float gapTime = 150.0f;
    /// <summary>
    /// The setter has no check, so zero or negative values are stored as given.
    /// </summary>
    public static float GapTime
    {
        get
        {
            return gapTime;
        }

        set
        {
            gapTime = value;
        }
    }
}
