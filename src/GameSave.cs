/*
 * Keeps the player's settings, records, currency and upgrade levels in Unity PlayerPrefs, one key
 * for each property, and reaches them through a lazily created shared instance. Each getter reads
 * its stored value again on every access, so the backing fields only cache the last value read or
 * written. Setters write and call PlayerPrefs.Save only when the value differs. Some setters also
 * raise a callback: UpdateScore, OnSoundChange, OnMusiChange and PlayerInfoCallBack. The two
 * strengthen levels also report how much they changed to Manager_DailyTask before saving.
 */
using UnityEngine;
using System;

public class GameSave
{
    private static GameSave _instance;

    public GameSave() { }

    /// <summary>
    /// Creates the shared object on the first call, with no locking. The constructor is public, so
    /// other instances can exist, but they read and write the same PlayerPrefs keys.
    /// </summary>
    public static GameSave Instance()
    {
        if (_instance == null)
        {
            _instance = new GameSave();
        }
        return _instance;
    }

    #region 游戏数据信息
    //射击器材震动开关
    private int shake = 1;
    public bool Shake
    {
        get
        {
            // Stored as an int. Any value above 0 reads as on, and a missing key defaults to 1, so
            // vibration starts enabled.
            bool isShake = PlayerPrefs.GetInt("Shake", 1) > 0 ? true : false;
            return isShake;
        }
        set
        {
            shake = value ? 1 : 0;
            PlayerPrefs.SetInt("Shake", shake);
            PlayerPrefs.Save();
        }
    }
    //射击器材最高纪录
    private int best = 0;
    /// <summary>
    /// Can only rise. The setter compares against the stored record, read through this getter, so
    /// with 50 stored, setting 40 is ignored and setting 70 is saved.
    /// </summary>
    public int Best
    {
        get
        {
            best = PlayerPrefs.GetInt("Best", 0);
            return best;
        }
        set
        {
            if (value > Best)
            {
                best = value;
                PlayerPrefs.SetInt("Best", best);
                PlayerPrefs.Save();
            }
        }
    }

    //射击器材当前分数
    private int score = -1;
    public GameEvent<int> UpdateScore;
    /// <summary>
    /// The setter compares against the score field, which holds the last value read or written and
    /// starts at -1. On a change it saves, raises UpdateScore with the new value, and then offers
    /// it to Best. For example, score 80 with best 75 makes Best 80.
    /// </summary>
    public int Score
    {
        get
        {
            score = PlayerPrefs.GetInt("Score", 0);
            return score;
        }
        set
        {
            if (score != value)
            {
                score = value;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.Save();
                if (UpdateScore != null)
                {
                    UpdateScore(score);
                }
                if (score > Best)
                {
                    Best = score;
                }
            }
        }
    }

    //射击器材日通知次数
    private int rateCount;
    /// <summary>
    /// The setter reloads the stored count before comparing, so it saves only when the value really
    /// differs from what is on disk.
    /// </summary>
    internal int RateCountForDay
    {
        get
        {
            rateCount = PlayerPrefs.GetInt("RateCountForDay", 0);
            return rateCount;
        }
        set
        {
            rateCount = RateCountForDay;
            if (rateCount != value)
            {
                PlayerPrefs.SetInt("RateCountForDay", value);
                PlayerPrefs.Save();
                rateCount = value;
            }
        }
    }

    //射击器材通知检测日期
    private DateTime nowDay;
    /// <summary>
    /// Stored as DateTime.ToString text and parsed back. A missing key falls back to the text of a
    /// default DateTime, so the getter returns DateTime.MinValue.
    /// </summary>
    internal DateTime NowDays
    {
        get
        {
            nowDay = DateTime.Parse(PlayerPrefs.GetString("NowDays", new DateTime().ToString()));
            return nowDay;
        }
        set
        {
            nowDay = NowDays;
            if (nowDay != value)
            {
                PlayerPrefs.SetString("NowDays", value.ToString());
                PlayerPrefs.Save();
                nowDay = value;
            }
        }
    }

    //射击器材通知显示日期
    private DateTime rateShowTime;
    /// <summary>
    /// When the key is missing, this returns the cached field, which is default(DateTime) until it
    /// is set. The setter compares against that field without reloading it.
    /// </summary>
    public DateTime RateShowTime
    {
        get
        {
            if (PlayerPrefs.HasKey("RateShowTime"))
            {
                rateShowTime = DateTime.Parse(PlayerPrefs.GetString("RateShowTime"));
            }
            return rateShowTime;
        }
        set
        {
            if (rateShowTime != value)
            {
                rateShowTime = value;
                PlayerPrefs.SetString("RateShowTime", rateShowTime.ToString());
                PlayerPrefs.Save();
            }
        }
    }

    //游戏初始启动时间
    private DateTime firstStartTime;
    /// <summary>
    /// Follows the same pattern as RateShowTime: the stored text is parsed when the key exists,
    /// otherwise the cached field is returned.
    /// </summary>
    public DateTime FirstStartTime
    {
        get
        {
            if (PlayerPrefs.HasKey("FirstStartTime"))
            {
                firstStartTime = DateTime.Parse(PlayerPrefs.GetString("FirstStartTime"));
            }
            return firstStartTime;
        }
        set
        {
            if (firstStartTime != value)
            {
                firstStartTime = value;
                PlayerPrefs.SetString("FirstStartTime", firstStartTime.ToString());
                PlayerPrefs.Save();
            }
        }
    }

    //游戏未破纪录次数
    internal int noBreakCount;
    /// <summary>
    /// The setter compares against the field, which holds the last value read or written, and does
    /// not reload the stored value first.
    /// </summary>
    internal int NoBreakCount
    {
        get
        {
            noBreakCount = PlayerPrefs.GetInt("NoBreakCount", 0);
            return noBreakCount;
        }
        set
        {
            if (noBreakCount != value)
            {
                PlayerPrefs.SetInt("NoBreakCount", value);
                PlayerPrefs.Save();
                noBreakCount = value;
            }
        }
    }

    //游戏总次数
    private int gameCount;
    internal int GameCount
    {
        get
        {
            gameCount = PlayerPrefs.GetInt("GameCount", 0);
            return gameCount;
        }
        set
        {
            if (gameCount != value)
            {
                PlayerPrefs.SetInt("GameCount", value);
                PlayerPrefs.Save();
                gameCount = value;
            }
        }
    }

    //SFX音量开关
    private bool sound_SFX_Volume;
    internal GameEvent<bool> OnSFXChange;

    //声音大小开关
    private bool soundVolume;
    internal GameEvent<bool> OnSoundChange;
    public bool SoundVolume
    {
        get
        {
            // Stored as bool.ToString text ("True"/"False") and parsed back. A missing key means
            // sound is on.
            soundVolume = bool.Parse(PlayerPrefs.GetString("SoundVolume", true.ToString()));
            return soundVolume;
        }
        set
        {
            // The value is compared with the stored one, which the getter reads. Only a
            // difference is saved and raises OnSoundChange.
            if (SoundVolume != value)
            {
                soundVolume = value;
                PlayerPrefs.SetString("SoundVolume", soundVolume.ToString());
                PlayerPrefs.Save();

                if (OnSoundChange != null)
                {
                    OnSoundChange(soundVolume);
                }
            }
        }
    }

    //音乐大小开关
    private bool musicVolume;
    internal GameEvent<bool> OnMusiChange;
    /// <summary>
    /// Works like SoundVolume, but under the "MusicVolume" key, and raises OnMusiChange.
    /// </summary>
    public bool MusiVolume
    {
        get
        {
            musicVolume = bool.Parse(PlayerPrefs.GetString("MusicVolume", true.ToString()));
            return musicVolume;
        }
        set
        {
            if (MusiVolume != value)
            {
                musicVolume = value;
                PlayerPrefs.SetString("MusicVolume", musicVolume.ToString());
                PlayerPrefs.Save();

                if (OnMusiChange != null)
                {
                    OnMusiChange(musicVolume);
                }
            }
        }
    }
    private int gold;
    public int Gold
    {
        get
        {
            gold = PlayerPrefs.GetInt("Gold", 0);
            return gold;
        }
        set
        {
            if (gold != value)
            {
                gold = value;
                PlayerPrefs.SetInt("Gold", gold);
                PlayerPrefs.Save();
            }
        }
    }

    //当前飞机ID
    private int currentPlaneID;
    public int CurrentPlaneID
    {
        get
        {
            currentPlaneID = PlayerPrefs.GetInt("CurrentPlaneID", 0);
            return currentPlaneID;
        }
        set
        {
            if (currentPlaneID != value)
            {
                currentPlaneID = value;
                PlayerPrefs.SetInt("CurrentPlaneID", currentPlaneID);
                PlayerPrefs.Save();
            }
        }
    }
    //当前子弹ID
    private int currentBulletID;
    public int CurrentBulletID
    {
        get
        {
            currentBulletID = PlayerPrefs.GetInt("CurrentBulletID", 0);
            return currentBulletID;
        }
        set
        {
            if (currentBulletID != value)
            {
                currentBulletID = value;
                PlayerPrefs.SetInt("CurrentBulletID", currentBulletID);
                PlayerPrefs.Save();
            }
        }
    }

    //子弹当前强化等级
    public System.Action PlayerInfoCallBack;
    private int powerStrengthenLevel = 0;
    /// <summary>
    /// On a change, the setter sends Event_StrengthenPower with the difference from the field,
    /// which holds the level last read or written. For example, 2 set to 3 sends 1. It then saves
    /// and raises PlayerInfoCallBack.
    /// </summary>
    public int PowerStrengthenLevel
    {
        get
        {
            powerStrengthenLevel = PlayerPrefs.GetInt("PowerStrengthenLevel", 0);
            return powerStrengthenLevel;
        }
        set
        {
            if (powerStrengthenLevel != value)
            {
                Manager_DailyTask.Instance().UpdateManagerTask(new Event_StrengthenPower(value - powerStrengthenLevel));
                powerStrengthenLevel = value;
                PlayerPrefs.SetInt("PowerStrengthenLevel", powerStrengthenLevel);
                PlayerPrefs.Save();
                if(PlayerInfoCallBack!=null)
                {
                    PlayerInfoCallBack();
                }
            }
        }
    }


    //飞机速度当前强化等级
    private int speedStrengthenLevel = 0;
    /// <summary>
    /// Works like PowerStrengthenLevel: it reports the difference through Event_StrengthenSpeed,
    /// saves, and raises PlayerInfoCallBack.
    /// </summary>
    public int SpeedStrengthenLevel
    {
        get
        {
            speedStrengthenLevel = PlayerPrefs.GetInt("SpeedStrengthenLevel", 0);
            return speedStrengthenLevel;
        }
        set
        {
            if (speedStrengthenLevel != value)
            {
                Manager_DailyTask.Instance().UpdateManagerTask(new Event_StrengthenSpeed(value - speedStrengthenLevel));
                speedStrengthenLevel = value;
                PlayerPrefs.SetInt("SpeedStrengthenLevel", speedStrengthenLevel);
                PlayerPrefs.Save();
                if (PlayerInfoCallBack != null)
                {
                    PlayerInfoCallBack();
                }
            }
        }
    }
    #endregion
}
