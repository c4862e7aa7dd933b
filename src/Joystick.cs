/*
 * Turns mouse or single-touch drags into a stick position that persists between drags. On each
 * frame with button 0 held, the pointer's movement since the last frame is scaled by screen size
 * and added to two axes clamped to [-1, 1], so the value stays where the drag leaves it. Init
 * centers the horizontal axis and sets the vertical axis to -1. OnDisable saves both axes and
 * Reborn restores them. Manager_Game assigns it to the player as the IController when a round
 * starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

class Joystick : MonoBehaviour, IController
{
    #region --字段--
    /// <summary>
    /// Holds the first awakened instance; later instances never replace it.
    /// </summary>
    private static Joystick _instance;

    float lastMousePointX;
    float lastMousePointY;
    #endregion

    #region --属性--
    float savedMoveHorizontal;
    float savedMoveVertical;
    private float moveHorizontal;
    private float moveVertical;
    private bool open;
    private float moveThrottle = 1f;
    /// <summary>
    /// 单例
    /// </summary>
    public static Joystick Instance
    {
        get
        {
            return _instance;
        }
    }

    #endregion

    #region --事件函数--
    void Awake()//Awake由系统自动调用
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
    #endregion

    #region --函数--

    internal void Reborn()
    {
        moveHorizontal = savedMoveHorizontal;
        moveVertical = savedMoveVertical;
    }
    private void OnDisable()
    {
        savedMoveHorizontal = moveHorizontal;
        savedMoveVertical = moveVertical;
    }
    #region IController
    public float GetMoveHorizontal()
    {
        return moveHorizontal;
    }

    public float GetMoveThrottle()
    {
        return moveThrottle;
    }

    public float GetMoveVertical()
    {
        return moveVertical;
    }
    #endregion
    #endregion
    private void OnEnable()
    {
        // With multi-touch off, only one touch is tracked, and Update reads it through the mouse
        // API.
        Input.multiTouchEnabled = false;
    }
    public void Init()
    {
        moveHorizontal = 0;
        moveVertical = -1;
    }
    void Update()
    {
        // A new press resets the reference point, so the distance from the previous press position
        // is not counted.
        if (Input.GetMouseButtonDown(0))
        {
            lastMousePointX = Input.mousePosition.x;
            lastMousePointY = Input.mousePosition.y;
        }
        if (Input.GetMouseButton(0))
        {
            float xManhattanLength = Input.mousePosition.x - lastMousePointX;
            float yManhattanLength = Input.mousePosition.y - lastMousePointY;

           
            // Caps one frame's delta at one screen size, so a single frame adds at most twice
            // ControllerSensibility.
            xManhattanLength = Mathf.Min(xManhattanLength, Screen.width);
            yManhattanLength = Mathf.Min(yManhattanLength, Screen.height);
           

            // For example, with a sensibility of 1 on a 1000-pixel-wide screen, a 100-pixel move
            // right adds 2*100/1000 = 0.2 to the horizontal axis.
            float x = GameDefine.ControllerSensibility * 2 * xManhattanLength / Screen.width;
            float y = GameDefine.ControllerSensibility * 2 * yManhattanLength / Screen.height;


            moveHorizontal = moveHorizontal + x;
            moveVertical = moveVertical + y;

            moveHorizontal = Mathf.Clamp(moveHorizontal, -1, 1);
            moveVertical = Mathf.Clamp(moveVertical, -1, 1);

            // Moving the reference point every frame makes the next delta relative to this frame
            // only.
            lastMousePointX = Input.mousePosition.x;
            lastMousePointY = Input.mousePosition.y;
        }
    }
}
