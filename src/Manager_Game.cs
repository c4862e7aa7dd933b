/*
 * Runs one play session. Init or ReBornPlayer creates the player through Manager_Player, and the
 * Player setter destroys the previous player and wires the camera, loss callback and movement.
 * Start_Game then hands input to the joystick, and each frame Update streams the scene around the
 * player and records the nearest obstacle line. On a loss, the position is kept for a later
 * rebirth and the gameOver handler fires once and is cleared. NewGame clears the scene before
 * Init, so the new player starts on fresh map data.
 */
using UnityEngine;

public class Manager_Game : MonoBehaviour
{
    #region --字段--
    private static Manager_Game instance;

    /// <summary>
    /// 地图生成器
    /// </summary>
    public Manager_Scene manager_Scene;
    /// <summary>
    /// 摄像机跟随插件
    /// </summary>
    public CameraFollow cameraFollow;
    /// <summary>
    /// True from Start_Game until a loss; Manager_Scene only rebuilds line parts while this is set.
    /// </summary>
    public bool isGameRounding;
    #endregion
    #region --事件--

    /// <summary>
    /// «- 任务完成事件 -»
    /// </summary>
    internal GameEvent<ITask, GameEvent<int>> onFinishTaskOver;
    /// <summary>
    /// «- 任务添加完毕事件 -»
    /// </summary>
    internal GameEvent<IEvent, IEvent> onAddTaskOver;
    /// <summary>
    /// «- 任务更新事件 -»
    /// </summary>
    internal GameEvent<IEvent, IEvent> onUpdateTask;

    /// <summary>
    /// Single-use handler: OnPlayerLose clears it before invoking it, so it must be set again
    /// before each round.
    /// </summary>
    internal GameEvent gameOver;
    #endregion
    #region --语言文字--
    #endregion

    #region --属性--

    /// <summary>
    /// Refreshed each frame from Manager_Scene.GetNowLine, and stays zero when no part covers the
    /// looked-up tile.
    /// </summary>
    internal Vector3 nowBeforeLine;

    public static Manager_Game Instance
    {
        get { return instance; }
    }
    #endregion
    #region --事件函数--

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    #endregion
    #region --函数--
    /// <summary>
    /// Set on a loss and read by ReBornPlayer.
    /// </summary>
    private Vector3 reBornPosition;
    private bool rebornRecord;
    /// <summary>
    /// 完成任务后暂时锁定地图
    /// </summary>
    private bool lockedPlane;
    public bool GetLockedPlane { set { lockedPlane = value; } get { return lockedPlane; } }
    public bool GetIsReborened { get { return rebornRecord; } }

    public void Init()
    {
        rebornRecord = false;
        GameSave.Instance().Score = 0;
        manager_Scene.InitScene();
        // Creates the player slightly below the origin. Assigning Player already calls
        // Movement.Init, which runs again on the next line.
        Player = Manager_Player.Instance.Creat(GameSave.Instance().CurrentPlaneID, Vector3.up * -1.5f, Vector3.zero);
        Player.Movement.Init();
    }

    public void ReBornPlayer()
    {
        Player = Manager_Player.Instance.Creat(GameSave.Instance().CurrentPlaneID, reBornPosition, Vector3.zero);
        Player.Movement.Init();
        rebornRecord = true;
        // Reports the rebirth to the daily task system, then resets the scene counters so parts
        // are rebuilt around the new position.
        Manager_DailyTask.Instance().UpdateManagerTask(new Event_RebornOnce(1));
        this.manager_Scene.InitScene();
        Player.StartWuDi();
    }
    private Player player;
    internal Player Player
    {
        set
        {
            // Assigning the same reference is ignored, so Movement.Init and the callbacks are not
            // run again.
            if (player != value)
            {
                // The old player entity is destroyed before the new one takes over; assigning null
                // only destroys it.
                if (player)
                    player.DestroyEntity();
                if (value)
                {
                    value.OnLose = OnPlayerLose;
                    cameraFollow.target = value;
                    value.Movement.Init();
                }
                player = value;
            }
        }
        get { return player; }
    }

    private void OnPlayerLose()
    {
        if (gameOver != null)
        {
            isGameRounding = false;
            // The position is read before Player = null destroys the entity.
            reBornPosition = Player.transform.position;
            // Copies and clears the handler before calling it, so a second OnLose, or a loss
            // inside the handler, does nothing.
            GameEvent ge = gameOver;
            gameOver = null;
            Player = null;
            ge();
        }
    }

    public void NewGame()
    {
        ResetGame();
        Init();
    }

    public void Start_Game()
    {
        cameraFollow.DeathTween = false;
        isGameRounding = true;
        // Joystick.Init sets the starting axes before the joystick becomes the player's
        // controller.
        Joystick.Instance.Init();
        Manager_Sound.Instance.PlayMusicSound(true);
        Player.Movement.controller = Joystick.Instance;
        Player.Movement.Rigidbody.freezeRotation = true;
    }
    public void RoundStart()
    {
        Player.transform.position = Vector3.zero;
        Player.flyTimer = 0;
    }

    public void ResetGame()
    {
        manager_Scene.DeletAll();
        BuildRule.Instance().ResetData();
    }
    #endregion
    private void Update()
    {
        if (Player != null)
        {
            manager_Scene.UpdateScene(Player.transform.position);
            nowBeforeLine = manager_Scene.GetNowLine(Player.transform.position);
        }
    }

    public void OnFinishTask(ITask task)
    {
        // Any finished task locks the plane; the GetLockedPlane setter is the only shown way to
        // unlock it.
        lockedPlane = true;
    }
}
