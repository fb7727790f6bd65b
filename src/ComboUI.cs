/*
 * Shows a hit-combo counter. addHit counts hits that arrive within comboDelay seconds of each
 * other, writes the count, replays the label's tween and shows the object. Update hides the object
 * and resets the count once the gap since the last hit reaches comboDelay. Both checks use real
 * time since startup, so the window does not depend on Time.timeScale.
 */
using UnityEngine;

public class ComboUI : MonoBehaviour
{
    public float comboDelay = 2;
    float lastHitTime;
    private string[] commNames = new string[] { "d", "c", "b", "a", "s", "ss" };
    /// <summary>
    /// Has one fewer entry than commNames; the last name covers every count from the last threshold
    /// up.
    /// </summary>
    private int[] commNums = new int[] { 20, 40, 60, 80, 100 };

    public int hitNum;

    UILabel count ;
    GameObject _gObj;
    UITweener _tn;
    // Use this for initialization
    void Start()
    {
        _gObj = gameObject;
        count = transform.Find("count").gameObject.GetComponent<UILabel>();;
        _tn = count.gameObject.GetComponent<UITweener>();
        // The counter stays hidden until the first addHit.
        NGUITools.SetActive(gameObject, false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.realtimeSinceStartup - lastHitTime >= comboDelay)
        {
            hitNum = 0;
            NGUITools.SetActive(gameObject, false);
        }
    }

    public void addHit()
    {
        // Example: with comboDelay 2, a hit at 10.0 followed by one at 12.5 restarts the count at
        // 1.
        if (Time.realtimeSinceStartup - lastHitTime >= comboDelay)
        {
            hitNum = 0;
        }

        hitNum += 1;
        lastHitTime = Time.realtimeSinceStartup;


        if (hitNum > 0)
        {
            if (count)
            {
                count.text = hitNum.ToString();
            }
            if (_tn)
            {
                _tn.resetToPlay();
            }
            NGUITools.SetActive(_gObj, true);
        }
    }

    /// <summary>
    /// Returns the name for the first threshold the count is below. Example: 45 is first below 60
    /// at index 2, giving "b". Any count of 100 or more leaves i at 5 and gives "ss".
    /// </summary>
    string getNameByNum(int num)
    {
        int i = 0;
        for (; i < commNums.Length; i++)
        {
            if (num < commNums[i])
            {
		    	return commNames[i];
            }
    	}
        return commNames[i];
    }
}
