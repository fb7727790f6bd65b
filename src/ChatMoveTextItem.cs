/*
 * Scrolls one pooled chat label from right to left across the screen. setData fills the label,
 * measures its printed width, places it half that width right of the given point, and picks a
 * speed. The owner then calls doRunChatText once per frame. The label deactivates itself after it
 * has travelled one screen width plus its own width, which marks it free for reuse. isAllShow
 * reports when the whole label has moved past its start point, so the next line can follow it.
 */
using UnityEngine;

public class ChatMoveTextItem
{
    public delegate void ChatMoveTextClick(Vector3 pos, string name);

    public GameObject gameObject;
    public ChatMoveTextClick onClick;

    /// <summary>
    /// Caches the UILabel and the GameObject of the given transform; setData and the movement
    /// methods work on these.
    /// </summary>
    public ChatMoveTextItem(Transform tf)
    {
        _text = tf.GetComponent<UILabel>();
        gameObject = tf.gameObject;
    }

    /// <summary>
    /// The name is kept for the click callback even when isShowName is false. The width must be
    /// measured after the text is set, because the start point, the end check and isAllShow all
    /// depend on it.
    /// </summary>
    public void setData(string text, Vector3 pos, string name, ChatMoveTextClick onClick, bool isShowName, bool FixedSpeed)
    {
        this.onClick = onClick;
        _belongName = name;
        if (isShowName)
        {
            _text.text = string.Format("[99ff66]{0}：[FFFFFF]{1}", name, text);
        }
        else
        {
            _text.text = text;
        }
        _textSize = _text.printedSize.x;
        // Example: pos.x 500 and a printed width of 200 give a start x of 600.
        _rightBgeinPos = new Vector3(pos.x + _textSize / 2, pos.y, pos.z);
        if (FixedSpeed)
        {
            _speed = SPEED3;
        }
        else
        {
            _speed = randomSpeed();
        }
        gameObject.transform.localPosition = _rightBgeinPos;
        // Assigning the listener's onClick replaces any earlier handler, so a reused item never
        // fires the callback of its previous message.
        UIEventListener.Get(gameObject).onClick = onItemClick;
    }

    public float getTextXHalfSize()
    {
        return _textSize / 2;
    }

    private void onItemClick(GameObject ob)
    {
        if (onClick != null)
        {
            onClick(gameObject.transform.position, _belongName);
        }
    }

    public void doRunChatText()
    {
        Vector3 pos = gameObject.transform.localPosition;
        // Speed is in local units per second. At 150 and a deltaTime of 0.02, the label moves 3
        // units left in that frame.
        gameObject.transform.localPosition = new Vector3(pos.x - Time.deltaTime * _speed, pos.y, pos.z);
        checkThisTextIsRunEnd();
    }

    private float randomSpeed()
    {
        // The integer overload of Random.Range excludes its upper bound, so r is 1, 2 or 3.
        int r = Random.Range(1, 4);
        if (r == 1)
        {
            return SPEED1;
        }
        if (r == 2)
        {
            return SPEED2;
        }
        if (r == 3)
        {
            return SPEED3;
        }
        return SPEED1;
    }

    private void checkThisTextIsRunEnd()
    {
        float x = gameObject.transform.localPosition.x;
        // Example: a screen width of 1280 and a text width of 200 deactivate the label after it
        // has moved 1480 units from its start.
        if (Mathf.Abs(x - _rightBgeinPos.x) >= getScreenWidth() + _textSize)
        {
            gameObject.SetActive(false);
        }
    }

    private float getScreenWidth()
    {
        // Zero means the width has not been computed yet; after the first call the cached value is
        // reused.
        if (_screenWidth == 0)
        {
            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            // Example: an activeHeight of 720 on a 1920x1080 screen gives scale 1/3, so the width
            // is 1920 × 1/3 × 2 = 1280. Without a UIRoot the result is the raw Screen.width.
            float scale = root != null ? (float)root.activeHeight / Screen.height * 0.5f : 0.5f;
            _screenWidth = Screen.width * scale * 2;
        }
        return _screenWidth;
    }

    public bool isAllShow()
    {
        float x = gameObject.transform.localPosition.x;
        // True once the label has moved at least its own width, which means its trailing edge has
        // passed the start x.
        return Mathf.Abs(x - _rightBgeinPos.x) >= _textSize;
    }

    private UILabel _text;
    private Vector3 _rightBgeinPos;
    private float _textSize;
    private float _speed;
    private string _belongName;
    private float _screenWidth;

    private static float SPEED1 = 100f;
    private static float SPEED2 = 150f;
    private static float SPEED3 = 200f;
}
