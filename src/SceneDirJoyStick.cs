/*
 * Links the static Joystick events to this object's movement state. AddEvent and RemoveEvent
 * attach and detach the handlers. At move start, SPEED is read from common config entry 11, the
 * object is enabled and updateServerPosition is registered to repeat every 0.5 s. At move end, the
 * joystick is stored and unactiveJoyStick runs: it calls updateServerPosition once more if
 * enabled, unregisters the timer and disables the object. The constructor starts the object in the
 * inactive state.
 */
using UnityEngine;

    public class SceneDirJoyStick
    {
        /// <summary>
        /// The speed is static, so every instance shares it, and it is overwritten at each move
        /// start.
        /// </summary>
        public static float SPEED = 5;
        private Joystick _joyStick;
        private UIEventListener _eventListner;   

        public Transform mTransform;
        private const float SHOW_JOY_TIME = 0.2f;        
        private bool _isEnabled;
        private const float toolTIipCD = 1f;
        private float lastTime;

        private Vector2 _lastXY = Vector2.zero;

        public SceneDirJoyStick(Transform tf)
        {
            mTransform = tf;
            unactiveJoyStick();

        }

        public void AddEvent()
        {
            Joystick.On_JoystickHolding += new Joystick.JoystickEventHandler(HandleOn_JoystickHolding);
            Joystick.On_JoystickMoveStart += new Joystick.JoystickEventHandler(HandleOn_JoystickMoveStart);
            Joystick.On_JoystickMoveEnd += new Joystick.JoystickEventHandler(HandleOn_JoystickMoveEnd);
        }

        public void RemoveEvent()
        {
            // Removing a newly built delegate works because C# delegate equality compares the
            // target and the method.
            Joystick.On_JoystickHolding -= new Joystick.JoystickEventHandler(HandleOn_JoystickHolding);
            Joystick.On_JoystickMoveStart -= new Joystick.JoystickEventHandler(HandleOn_JoystickMoveStart);
            Joystick.On_JoystickMoveEnd -= new Joystick.JoystickEventHandler(HandleOn_JoystickMoveEnd);
        }

        public void HandleOn_JoystickMoveStart(Joystick joystick)
        {
			//搜索配置移动速度
			CommonConfig speedConfig = GameData.itn.cfg.getCommonConfig(11);
			SPEED = speedConfig.p5;
            setEnable(true);
            TimerUtil.instance.registRepeatFunc(updateServerPosition, 0.5f);
        }    

        public void unactiveJoyStick()
        {
            // The final update is sent only if a move was in progress, and it happens before the
            // repeat timer is dropped.
            if (getEnable())
            {
                updateServerPosition();
            }
            TimerUtil.instance.unregistRepeatFunc(updateServerPosition);
            setEnable(false);
        }


        private void HandleOn_JoystickHolding(Joystick joystick)
        {
        }
        private void HandleOn_JoystickMoveEnd(Joystick joystick)
        {
            // The joystick is stored only at move end, so movement() returns (1,1) until the first
            // drag finishes.
            _joyStick = joystick;

            unactiveJoyStick();
        }

        private Vector2 movement()
        {
            if (_joyStick == null) return Vector2.one;

            float x = SPEED * Time.deltaTime * 0;
            float y = SPEED * Time.deltaTime * 0;
            return new Vector2(x, y);
        }

       
        private void updateServerPosition()
        {

        }


        public void setEnable(bool state)
        {
            _isEnabled = state;
        }

        public bool getEnable()
        {
            return _isEnabled;
        }



       
    }
