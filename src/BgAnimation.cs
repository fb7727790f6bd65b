/*
 * Animates a decorative background: three tank objects under "fg" each get a UITank that drifts,
 * swings its gun and fires pooled bullets on TimerUtil schedules. The children that TransformUtil
 * returns for the "bullet" prefix under "bullets" each get a RandomBullet that sweeps across the
 * screen. All motion runs through tween components restarted with resetToPlay. Each component
 * registers its timer callbacks in OnEnable and removes them in OnDisable, so disabling an object
 * stops its scheduled work. MesQueueNode is a separate small record of message text, a float play
 * time and a send time.
 */
using System;
using UnityEngine;

public class MesQueueNode
{
    public float nestPlayTime;
    public string content = string.Empty;
    public DateTime senderTime;

    /// <summary>
    /// Copies the three arguments straight into the fields, replacing content's empty-string
    /// default.
    /// </summary>
    public MesQueueNode(string _content, float _nestPlayTime,DateTime mSenderTime)
    {
        this.content = _content;
        this.nestPlayTime = _nestPlayTime;
        senderTime = mSenderTime;
    }
}

public class BgAnimation : MonoBehaviour
{

    private GameObject _twoGunTank;
    private GameObject _threeGunTank;
    private GameObject _foursGuntanke;
    private UITank _tank4;
    private UITank _tank2;
    private UITank _tank3;
    private Transform[] bullets;

    void Awake()
    {
        initUI();
    }

    /// <summary>
    /// When the tank object is active, each AddComponent runs the new UITank's Awake and OnEnable
    /// at once, so scheduling starts before shootDistance is set; that works because the distance
    /// is only read later, in CreateBullet.
    /// </summary>
    protected void initUI()
    {
        _twoGunTank = transform.Find("fg/twoGunTank").gameObject;
        _threeGunTank = transform.Find("fg/threeGunTank").gameObject;
        _foursGuntanke = transform.Find("fg/fourGunTank").gameObject;
        _tank4 = _foursGuntanke.AddComponent<UITank>();
        _tank4.shootDistance = 600;
        _tank3 = _threeGunTank.AddComponent<UITank>();
        _tank3.shootDistance = 600;
        _tank2 = _twoGunTank.AddComponent<UITank>();
        _tank2.shootDistance = 600;

        bullets = TransformUtil.getChildComponentByPreName<Transform>(transform.Find("bullets"),"bullet", 1);

        // Each bullet child receives its own RandomBullet, which then schedules itself from its
        // OnEnable.
        for (int i = 0; i < bullets.Length; i++)
        {
            bullets[i].gameObject.AddComponent<RandomBullet>();
        }
    }

    public class UITank : MonoBehaviour
    {
        private Transform _transfrom;
        private Transform[] _gunPos;
        private Transform _gunParent;
        private TweenRotation _gunRotation;
        private TweenPosition _tankTweenPos;
        private GameObject _bullet;
        /// <summary>
        /// Default bullet travel in local units; BgAnimation overrides it with 600 through
        /// shootDistance.
        /// </summary>
        private int _shootDistance = 200;
        /// <summary>
        /// Captured once in Awake so OnEnable can put the tank back where the scene placed it after
        /// move() has drifted it.
        /// </summary>
        private Vector3 _startPos;
        private Animator _anim;

        void Awake()
        {
            _transfrom = this.transform;
            _startPos = _transfrom.localPosition;
            init();
        }

        public void init()
        {
            _gunParent = _transfrom.Find("gun");
            _gunRotation = _gunParent.gameObject.AddComponent<TweenRotation>();
            // The sprite under "bulllet" is only a template: it is hidden here, and CreateBullet
            // spawns pooled copies of it.
            _bullet = _transfrom.Find("bulllet").GetComponentInChildren<UISprite>().gameObject;
            _bullet.SetActive(false);
            _gunPos = TransformUtil.getChildsByPreName(_gunParent,"gun", 1);
            _tankTweenPos = _transfrom.GetComponent<TweenPosition>();
            _anim = _transfrom.GetComponent<Animator>();
        }

        protected void rotate()
        {
            // Picks a whole-number turn between -60 and 60 and tweens the gun's Z angle from its
            // current value by that amount over 2 seconds; e.g. at 30 degrees with r = -45 the gun
            // turns to -15.
            int r = NGUITools.RandomRange(-60, 60);
            _gunRotation.to = _gunRotation.cachedTransform.eulerAngles + new Vector3(0,0,r);
            _gunRotation.from = _gunRotation.cachedTransform.eulerAngles;
            _gunRotation.duration = 2;
            _gunRotation.resetToPlay();
        }

        protected void CreateBullet()
        {
            if(_gunPos == null)
            {
                return;
            }
            // One bullet per muzzle transform in _gunPos; each copy is handed back to the pool 1.6
            // seconds after it is spawned.
            for (int i = 0; i < _gunPos.Length; i++)
            {
                GameObject _tmpBullet = PoolObjManager.getGameObj(_bullet);
                _tmpBullet.SetActive(true);
                // Parenting happens before the world position is set, so the localPosition read
                // below is in the tank's space and the tween starts exactly at the muzzle.
                _tmpBullet.transform.parent = _transfrom;
                PoolObjManager.recyleObjDelay(_tmpBullet, 1.6f);
                _tmpBullet.transform.eulerAngles = _gunPos[i].eulerAngles;
                _tmpBullet.transform.localScale = Vector3.one;
                _tmpBullet.transform.position = _gunPos[i].position;
                TweenPosition twPos = _tmpBullet.GetComponent<TweenPosition>();
                twPos.from = _tmpBullet.transform.localPosition;
                // The target is the start offset along the muzzle's up direction, scaled by
                // _shootDistance, reached over 2 seconds.
                twPos.to = _tmpBullet.transform.localPosition + _gunPos[i].up * _shootDistance;
                twPos.duration = 2;
                twPos.resetToPlay();
            }

            // Unregisters itself after the volley so the registration made in shoot() does not
            // fire it again.
            TimerUtil.instance.unregistRepeatFunc(CreateBullet);
        }

        /// <summary>
        /// Write-only; the value is read only in CreateBullet.
        /// </summary>
        public int shootDistance
        {
            set { _shootDistance = value;}
        }

        protected void shoot()
        {
            // Fires the Animator's shoot trigger now and hands the bullet spawning to TimerUtil
            // with a 0.5 interval.
            _anim.SetTrigger("shoot");
            TimerUtil.instance.registRepeatFunc(CreateBullet, 0.5f, 1);
        }

        private void move()
        {
            // Starts from the tween's current value rather than the transform, then aims at a
            // random -100..100 offset on x and y; the two-argument Vector3 leaves z at 0. Example:
            // from (10, 20) with offsets 50 and -80 the target is (60, -60).
            _tankTweenPos.from = _tankTweenPos.value;
            _tankTweenPos.to = new Vector3( _tankTweenPos.value.x + NGUITools.RandomRange(-100,100),_tankTweenPos.value.y + NGUITools.RandomRange(-100, 100));
            _tankTweenPos.duration = 3;
            _tankTweenPos.resetToPlay();
        }

        void OnEnable()
        {
            // Each enable resets the tank to its spawn position and registers the shoot (interval
            // 1 or 2), rotate (3 to 5) and move (4) loops. Rotate and move also run once
            // immediately, so the tank animates before the first timer tick.
            _transfrom.localPosition = _startPos;
            TimerUtil.instance.registRepeatFunc(shoot, NGUITools.RandomRange(1, 2), -1);
            TimerUtil.instance.registRepeatFunc(rotate, NGUITools.RandomRange(3, 5), -1);
            TimerUtil.instance.registRepeatFunc(move, 4, -1);

            rotate();
            move();
        }

        void OnDisable()
        {
            // CreateBullet is unregistered too, in case a volley from shoot() was still pending
            // when the object was disabled.
            TimerUtil.instance.unregistRepeatFunc(shoot);
            TimerUtil.instance.unregistRepeatFunc(CreateBullet);
            TimerUtil.instance.unregistRepeatFunc(rotate);
            TimerUtil.instance.unregistRepeatFunc(move);
        }
    }

    public class RandomBullet : MonoBehaviour
    {
        private TweenPosition tween;
        /// <summary>
        /// Size of the area that start and end points are drawn around.
        /// </summary>
        private int width = 1280;
        private int height = 720;
        void Awake()
        {
            tween = transform.GetComponent<TweenPosition>();
            if(tween == null)
            {
                tween = transform.gameObject.AddComponent<TweenPosition>();
            }
        }

        private void move()
        {
            // Start point: x in -640..1920 and y in -360..1080. If isINRect accepts it against the
            // 1280x720 box centred on the origin (y is passed as the z coordinate), y is pushed up
            // by a full height; e.g. (100, 0) becomes (100, 720).
            int x = NGUITools.RandomRange(-width, width) + width / 2;
            int y = NGUITools.RandomRange(-height,height) + height / 2;
            bool isIn = TransformUtil.isINRect(new Vector3(x, 0, y), new Vector3(-width/2,0,-height/2), new Vector3(-width / 2, 0, height / 2), new Vector3(width / 2, 0, height / 2), new Vector3(width / 2, 0, -height / 2));
            if (isIn)
            {
                y += height;
            }
            tween.from = new Vector3(x,y,0);

            // End point mirrors the start: x in -1920..640 and y in -1080..360, and a point
            // accepted by the same box check is pushed down by 720.
            x = NGUITools.RandomRange(-width , width) - width / 2;
            y = NGUITools.RandomRange(-height,height) - height / 2;
            isIn = TransformUtil.isINRect(new Vector3(x, 0, y), new Vector3(-width / 2, 0, -height / 2), new Vector3(-width / 2, 0, height / 2), new Vector3(width / 2, 0, height / 2), new Vector3(width / 2, 0, -height / 2));
            if (isIn)
            {
                y -= height;
            }
            tween.to = new Vector3(x, y, 0);
            // The 6-second duration matches the 6 passed as the interval in OnEnable.
            tween.duration = 6;
            tween.resetToPlay();
        }


        void OnEnable()
        {
            TimerUtil.instance.registRepeatFunc(move, 6, -1);
        }

        void OnDisable()
        {
            TimerUtil.instance.unregistRepeatFunc(move);
        }
    }
}
