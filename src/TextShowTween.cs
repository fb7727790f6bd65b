using UnityEngine;

/// <summary>
/// Types a text into the label on the same object a few characters at a time.
/// </summary>
public class TextShowTween : MonoBehaviour
{
    /// <summary>
    /// Characters shown per second.
    /// </summary>
    public float speed = 30f;

    private UILabel _label;
    private string _str;
    private float _time;

    public void showStr(string str)
    {
        if (_label == null)
        {
            _label = GetComponent<UILabel>();
        }
        _str = str;
        _time = 0f;
        _label.text = string.Empty;
    }

    void Update()
    {
        if (_str == null)
        {
            return;
        }
        _time += Time.deltaTime;
        int count = Mathf.Min(_str.Length, (int)(_time * speed));
        _label.text = _str.Substring(0, count);
        // Once the whole text is out, nothing is left to type.
        if (count >= _str.Length)
        {
            _str = null;
        }
    }
}
