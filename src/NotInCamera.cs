/*
 * Every checkInterval frames, projects this object's position and each checkPointsOffset point
 * through cam and tests them against the screen rectangle widened by screenOffset. If any point is
 * inside, the renderers are shown, otherwise they are hidden. With unActiveNoIn the whole object
 * is deactivated instead and registered in NotInCameraStatic, which keeps calling Update while
 * Unity does not, until the object comes back into view.
 */
using UnityEngine;

public class NotInCamera : MonoBehaviour {
    public Camera cam;

    public Vector3[] checkPointsOffset = new Vector3[0];

    /// <summary>
    /// Left, bottom, right and top margins in pixels, added to the screen edges; missing entries
    /// count as 0.
    /// </summary>
    public float[] screenOffset = new float[4];

    /// <summary>
    /// 检查间隔
    /// </summary>
    public int checkInterval = 30;

    public bool includeChild=true;

    public bool unActiveNoIn;

    private Renderer _render;
    private Renderer[] _subRenders;
    private Transform _mTransform;
    private GameObject _gb;

    //临时变量
    private int _curInterval;
    private float[] _screenCheckPix=new float[4];

    void Start()
    {
        if (cam == null)
        {
            cam = NGUITools.FindCameraForLayer(gameObject.layer);
        }

        _mTransform = transform;

        _render = gameObject.GetComponent<Renderer>();

        _subRenders = _mTransform.GetComponentsInChildren<Renderer>(true);

        _gb = gameObject;

        updateCheckPix();
    }

    private void updateCheckPix()
    {
        _screenCheckPix[0] = getSOffset(0);
        _screenCheckPix[1] = getSOffset(1);

        // Screen size is read only from Start, so a later resize keeps the old bounds.
        _screenCheckPix[2] = getSOffset(2) + Screen.width;
        _screenCheckPix[3] = getSOffset(3) + Screen.height;
    }

    private float getSOffset(int idx)
    {
        if (idx < 0 || idx >= screenOffset.Length) return 0f;
        
        return screenOffset[idx];
    }

    bool _isrenderShow=true;
    public void Update()
    {
        _curInterval++;
        if (_curInterval < checkInterval) return;

        _curInterval = 0;

        if (cam == null) return;

        if (cam!=null && _mTransform != null)
        {
            // Stays true until some point lands on screen; i = -1 tests the bare position before
            // any offsets.
            bool uphaveObj = true;
            //检查点
            for (int i = -1; i < checkPointsOffset.Length; i++)
            {
                Vector3 checkp = _mTransform.position;
                if (i >= 0)
                {
                    checkp += checkPointsOffset[i];
                }

                Vector2 curScreenPos = cam.WorldToScreenPoint(checkp);

                if (isInScrren(curScreenPos))
                {
                    uphaveObj = false;
                    break;
                }
            }

            if (unActiveNoIn)
            {
                if (_gb.activeSelf != !uphaveObj)
                {
                    _gb.SetActive(!uphaveObj);

                    // Back in view: renderers are re-enabled and the external ticking stops.
                    if (!uphaveObj)
                    {
                        setRendShow(!uphaveObj);

                        NotInCameraStatic.instance._monos.Remove(this);
                    }
                    else
                    {
                        // Marked hidden so that setRendShow(true) on return actually re-enables
                        // the renderers.
                        _isrenderShow = false;

                        NotInCameraStatic.instance._monos.Add(this);
                    }
                }
            }
            else
            {
                _gb.SetActive(true);
                setRendShow(!uphaveObj);
            }
        }
    }

    private void setRendShow(bool state)
    {
        // Skips repeated calls with the same state; _isrenderShow starts true.
        if (_isrenderShow == state) return;

        _isrenderShow = state;

        if (_render)
        {
            _render.enabled = state;
        }

        if (includeChild)
        {
            for (int i = 0; i < _subRenders.Length; i++)
            {
                _subRenders[i].enabled = state;
            }
        }
    }

    private bool isInScrren(Vector2 pos)
    {
        // A point is inside when x is within [offset0, width + offset2] and y within [offset1,
        // height + offset3]. With offsets {-50, -50, 50, 50} at 1920x1080, x from -50 to 1970
        // counts.
        bool re = pos.x < _screenCheckPix[0] || pos.y < _screenCheckPix[1] ||
             pos.x > _screenCheckPix[2] || pos.y > _screenCheckPix[3];
       
        return !re;
    }
}
