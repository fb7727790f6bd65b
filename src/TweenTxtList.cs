using UnityEngine;

//与tween一起使用，当一组文字全部播放完后，调用回调方法
public class TweenTxtList : MonoBehaviour
{
    public EventDelegate playFinish;

    private string[] _playText;
    private int _curStrIdx = 0;
    private UITweener _tw;
    private UILabel _label;
    private UISprite _sprite;

    void Awake()
    {
        _tw = gameObject.GetComponent<UITweener>();
        _label = gameObject.GetComponentInChildren<UILabel>();
        _sprite = gameObject.GetComponentInChildren<UISprite>();

        // The tween ends one caption and starts the next; the object stays hidden until playText.
        _tw.AddOnFinished(playOneFinish);

        _tw.enabled = false;
        NGUITools.SetActive(gameObject, false);
    }

    public void playText(string[] text, EventDelegate finish)
    {
        NGUITools.SetActive(gameObject, true);
        _playText = text;
        // Starts at -1 because playNext increments before reading. An empty array ends at once and
        // runs the callback.
        _curStrIdx = -1;
        playFinish = finish;
        playNext();
    }

    void playNext()
    {
        _curStrIdx++;
        if (_curStrIdx >= _playText.Length) //结束
        {
            _tw.enabled = false;
            NGUITools.SetActive(gameObject, false);
            // Cleared before running, so the callback runs once for each playText call and a new one
            // that it sets through playText stays.
            EventDelegate finish = playFinish;
            playFinish = null;
			if (finish != null) finish.Execute();
        }
        else
        {
            if (_label != null)
            {
                _label.text = _playText[_curStrIdx];
            }
            if (_sprite != null)
            {
                _sprite.spriteName = _playText[_curStrIdx];
				// Each string is also used as a sprite name; if the atlas has no sprite with that
				// name, the sprite keeps its size.
				UISpriteData spriteData = _sprite.atlas.GetSprite(_playText[_curStrIdx]);
				if (spriteData != null)
				{
					_sprite.width = spriteData.width;
					_sprite.height = spriteData.height;
				}
            }

            _tw.ResetToBeginning();
            _tw.enabled = true;
            _tw.PlayForward();
        }
    }

    void playOneFinish()
    {
        playNext();
    }
}
