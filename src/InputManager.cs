/*
 * Stores move and shoot joystick axes as static values, set through the update methods and read
 * through the getters, and tracks a fire button. setShootButton binds the button's press listener
 * to shootBtnPressed. That callback records the pressed state, tints the sprite, sets the dungeon
 * scene's always-shake flag in Manual mode and plays a launch sound on release. In Auto mode
 * isShootBtnPressed reports pressed whatever the button does.
 */
using UnityEngine;
public class InputManager
{
    protected static float axisX;
    protected static float axisY;
    protected static float axisXShoot;
    protected static float axisYShoot;

    protected static Transform shootBtn;
    protected static UIEventListener shootEventListner;
    static bool _isShootBtnPressed;

    public static Vector2 NoneTouchPos = new Vector2(float.MaxValue, float.MaxValue);
    public static Vector2 curShootTouchPos = Vector2.zero;

    public static float getAxisX()
    {
        return axisX;
    }

    public static float getAxisY()
    {
        return axisY;
    }


    public static void updateJoyStick(Vector2 joystickaxis)
    {
        axisX = joystickaxis.x;
        axisY = joystickaxis.y;
    }

    public static float getAxisXShoot()
    {
        return axisXShoot;
    }

    public static float getAxisYShoot()
    {
        return axisYShoot;
    }


    public static void updateJoySickShoot(Vector2 shootStickAxis)
    {
        axisXShoot = shootStickAxis.x;
        axisYShoot = shootStickAxis.y;
    }
    //扳机按钮是否按下
    public static bool isShootBtnPressed
    {
        get
        {
            // In Auto mode firing is reported as continuous, so callers need no separate mode
            // check.
            if (shootType == GunShootType.Auto)
            {
                return true;
            }
            
            return _isShootBtnPressed;
        }
    }

    public static GunShootType shootType = GunShootType.Auto;

    /**
     * 设置按钮
     * */
    public static void setShootButton(Transform btn)
    {
        // The given button is put into the released state even if it is already bound, which
        // clears the pressed flag, turns shake off and plays the release sound.
        if (btn != null)
        {
            shootBtnPressed(btn.gameObject, false);
        }
        // Binding the same button again gets only the reset above.
        if (shootBtn == btn)
        {
            return;
        }
        shootBtn = btn;
        if (btn == null)
        {
            shootEventListner = null;
            return;
        }

        // The button is shown only in Manual mode.
        shootBtn.gameObject.SetActive(shootType == GunShootType.Manual);
        // The button must carry a UIEventListener; its onPress is replaced, not chained.
        shootEventListner = btn.GetComponent<UIEventListener>();
        shootEventListner.onPress = shootBtnPressed;
    }


    static Color UnpressColor = new Color(0.9f, 0.9f, 0.9f);

    /// <summary>
    /// 按钮状态监听回调
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isPressed"></param>
    public static void shootBtnPressed(GameObject obj, bool isPressed)
    { 
        _isShootBtnPressed = isPressed;
        UISprite sp = obj.GetComponent<UISprite>();
        if (sp)
        {
            // Pressed shows full white, released a slightly dimmed grey of 0.9 per channel.
            sp.color = (isPressed) ? Color.white : UnpressColor;
        }
        // Shake stays on only while the button is held in Manual mode; any release, or Auto mode,
        // turns it off.
        DungeonSceneMan.instance.setAlwayShake(isPressed && shootType == GunShootType.Manual);
        if (isPressed == false)
        {
            SoundController.instance.playUI("sound_fight_gunlaunch");
        }
    }

    /// <summary>
    /// Clears only the move axes and the pressed flag; the shoot axes, shootType and the bound
    /// button are left as they are.
    /// </summary>
    public static void reset()
    {
        axisX = 0;
        axisY = 0;
        _isShootBtnPressed = false;
    }
}
