/*
 * Loads comma-separated text tables from Resources into typed rows and serves them by table and
 * ID. The singleton's constructor loads the plane, task and bullet tables together, using GetPath
 * for the asset, LoadTable for line splitting and LoadConfig for the row class. Each row class
 * reads columns by position, so column order in the text must match the code, and no field can
 * contain a comma.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 表格基础类
/// </summary>
public abstract class ATableBase
{
	protected int _ID;
	public int ID{get{return _ID;}}
	protected ATableBase()
	{
	}
}
/// <summary>
/// 子弹信息表
/// </summary>
public class BulletTable:ATableBase
{
	#region 表格信息
	private Sprite sprite;
	private string tipText;
	#endregion
	public BulletTable(string config)
	{
		string[] rows = config.Split(',');
        // Columns: ID, sprite name under Resources/Texture, tip text.
        _ID = int.Parse(rows[0]);
		sprite  = Resources.Load<Sprite>("Texture/"+rows[1]);
		tipText = rows[2];

	}
	public Sprite BulletTexture{get{return sprite;}}
	public string TipText{get{return tipText;}}
}
/// <summary>
/// 飞机信息表
/// </summary>
public class PlaneTable:ATableBase
{
	#region 表格信息
	private float moveRate;
	private float powerRate;
	private float speedRate;
	private string tipText;
	public GameObject model;
	#endregion
	public PlaneTable(string config)
	{
		string[] rows = config.Split(',');
        _ID = int.Parse(rows[0]);
		// Columns: ID, model prefab name under Resources/Planes, move, power and speed rates as
		// percentages, tip text.
		model = Resources.Load<GameObject>("Planes/"+rows[1]);
		moveRate = float.Parse(rows[2]);
		powerRate = float.Parse(rows[3]);
		speedRate = float.Parse(rows[4]);
		tipText = rows[5];
	}
	/// <summary>
	/// Rates are stored as written and divided on read, so 150 in the table reads as 1.5.
	/// </summary>
	public float MoveRate{get{return moveRate/100;}}
	public float PowerRate{get{return powerRate/100;}}
	public float SpeedRate{get{return speedRate/100;}}
	public string TipText{get{return tipText;}}
}
public class RewardTable : ATableBase
{
	private int unlockPlaneID;
	/// <summary>
	/// Only the ID column is read, and LoadConfig has no case that builds this class.
	/// </summary>
	public RewardTable(string config)
	{
		string[] rows = config.Split(',');
		this._ID = int.Parse(rows[0]);
	}
	public int UnlockPlaneID{get{return unlockPlaneID;}}
}
/// <summary>
/// 任务表
/// </summary>
public class TaskTable:ATableBase
{
	private TaskClearType clearType;
	private TaskEventType eventType;
	private int taskTargetCount;
	private string taskText;
	private int rewardID;
	public TaskTable(string config)
	{
		// Columns: ID, TaskEventType name, TaskClearType name, target count, task text, reward ID.
		// Enum.Parse throws on a name the enum lacks.
		string[] rows = config.Split(',');
		this._ID = int.Parse(rows[0]);
		eventType = (TaskEventType)System.Enum.Parse(typeof(TaskEventType),rows[1]);
		clearType = (TaskClearType)System.Enum.Parse(typeof(TaskClearType),rows[2]);
        taskTargetCount = int.Parse(rows[3]);
		taskText = rows[4];
		rewardID = int.Parse(rows[5]);
	}
	public TaskClearType ClearType{get{return clearType;}}
	public TaskEventType EventType{get{return eventType;}}
	public int TaskTargetCount{get{return taskTargetCount;}}
	public string TaskText{get{return taskText;}}
	public int RewardID{get{return rewardID;}}
}
/// <summary>
/// 表格管理器用于加载 和 管理表格中的资源
/// </summary>
class TableManager
{
	static TableManager instance;
	/// <summary>
	/// 表格字典表。 通过TableManager的实例查询每个表格的资源 该index字典包含各个表格的表格数据 Table.cs
	/// </summary>
	private Dictionary<Tables, Dictionary<int, ATableBase>> tableDict = new Dictionary<Tables, Dictionary<int, ATableBase>>();
	
	// Singleton
	private TableManager()
	{
		// All three tables load on the first access to Instance.
		tableDict.Add(Tables.Plane, LoadTable(Tables.Plane));
		tableDict.Add(Tables.Achievement, LoadTable(Tables.Achievement));
		tableDict.Add(Tables.Bullet, LoadTable(Tables.Bullet));
	}

	public int[] GetTableIDs(Tables table)
	{
		List<int> result = new List<int>();
		// A table that was not loaded gives an empty array rather than null.
		if (tableDict.ContainsKey(table))
		{
			result.AddRange(tableDict[table].Keys);
		}
		return result.ToArray();
	}


	public ATableBase GetTableItem(Tables table, int ID)
	{
		ATableBase result = null;
		// Returns null when the table or the ID is absent, so a caller that casts the result gets
		// null as well.
		if (tableDict.ContainsKey(table) && tableDict[table].ContainsKey(ID))
		{
			result = tableDict[table][ID];
		}
		return result;
	}


	public static TableManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TableManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// 获取表格加载地址
	/// </summary>
	/// <returns>The path.</returns>
	/// <param name="table">Table.</param>
	private string GetPath(Tables table)
	{
		switch (table)
		{
            //Resource.load()获取的都是Text/Table中的对应表格
            case Tables.Plane:
                return "Text/PlaneTable";
            case Tables.Achievement:
                return "Text/TaskTable";
            case Tables.Bullet:
                return "Text/BulletTable";
            default:
                return string.Empty;

        }
	}
	
	//加载整张表格数据  存入字典  key作为每条数据的索引key.Item为每条数据的资源  //  切割数据  LoadConfig(table, line);  调用电泳中加载config的方法
	private Dictionary<int, ATableBase> LoadTable(Tables table)
	{
		Dictionary<int, ATableBase> tableDict = new Dictionary<int, ATableBase>();
		var textAsset = Resources.Load<TextAsset>(GetPath(table));
		// Splitting on both CR and LF with empty entries removed handles either line ending and
		// skips blank lines.
		string[] lines = textAsset.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i];
     
			if (line.IndexOf("#") == 0)
				continue;//说明这里除去注释了（表格中"#"作为注释）
			
			ATableBase item = LoadConfig(table, line);
			
			// When two lines share an ID, the first is kept and later ones are dropped without
			// notice.
			if (item != null && !tableDict.ContainsKey(item.ID))
			{
				tableDict.Add(item.ID, item);//key  和 value数据 item
			}
		}
		return tableDict;
	}
	//定义表构造函数
	private ATableBase LoadConfig(Tables table, string config)
	{
		switch (table)
		{
			case Tables.Plane:
				return new PlaneTable(config);
			case Tables.Bullet:
				return new BulletTable(config);
			case Tables.Achievement:
				return new TaskTable(config);
			default:
				return null;
		}
	}

}
