/*
 * Lights the first N of a set of star sprites by switching each between a shown and a hidden
 * sprite name, and can show one more star partly filled. init runs from Awake, from Start, or on
 * the first showCount assignment, and the first run does the setup. It reads sprite names from a
 * ParamMono entry, collects the child sprites with the "star" prefix, and falls back to the first
 * two stars' current names. showFillAmount uses the collected sprites without calling init.
 */
using UnityEngine;

//明星显示 设置明星点亮的个数
public class StartNumShow : MonoBehaviour
{
    public string showSpriteName = string.Empty;
    public string hideSpriteName = string.Empty;
    //可显示明星数量
    private int _showCount = -1;
    public int showCount
    {
       get { return _showCount;}
        set
        {
            // Equal values are skipped; since the start value is -1, the first assignment of 0 or
            // more always applies.
            if (_showCount == value) return;
            init();//保证失效的情况下赋值时能执行初始化。

            _showCount = value;
            // With 5 stars and value 3, stars 0 to 2 get showSpriteName and stars 3 to 4 get
            // hideSpriteName; every star's fill is reset to full, so a partial fill must be set
            // again afterwards.
            for (int i = 0; i < sprites.Length; i++)
            {
                if (i >= value)
                {
                    sprites[i].spriteName = hideSpriteName;
                }
                else
                {
                    sprites[i].spriteName = showSpriteName;
                }
                sprites[i].fillAmount = 1f;
            }
        }
    }

    private float _showFillAmount = 1f;
    public float showFillAmount
    {
        get { return _showFillAmount; }
        set
        {
            _showFillAmount = value;
            //可显示范围正常
            if (_showCount >= 0 && _showCount < sprites.Length)
            {
                // The star right after the lit ones becomes the partial one: with showCount 3 and
                // value 0.5, star 3 shows half filled. Nothing changes when every star is lit or
                // showCount is still -1.
                sprites[_showCount].spriteName = showSpriteName;
                sprites[_showCount].fillAmount = _showFillAmount;
            }
        }
    }
    private bool _inited = false;
    private UISprite[] sprites;
    public const string CLS_NAME = "StartNumShow";
    void Awake()
    {
        init();
    }

    void initByParam()
    {
        ParamMono pm = ParamMono.getParamMono(gameObject, CLS_NAME, false);
        if (pm != null)
        {
            // Both names are taken only when p4 holds at least two entries; otherwise the
            // inspector values stay.
            if (pm.p4.Length >= 2)
            {
                showSpriteName = pm.p4[0];
                hideSpriteName = pm.p4[1];
            }
        }
    }
    void Start()
    {
        init();
    }

    public void init()
    {
        //缺少会多次初始化。
        if (_inited) return;
        initByParam();
        sprites = TransformUtil.getChildComponentByPreName<UISprite>(transform, "star");
        // Empty names fall back to what the first two stars show at init, so at least two stars
        // are needed unless both names are set.
        if (string.IsNullOrEmpty(showSpriteName))
        {
            showSpriteName = sprites[0].spriteName;
        }
        if (string.IsNullOrEmpty(hideSpriteName))
        {
            hideSpriteName = sprites[1].spriteName;
        }
        _inited = true;
    }
}
