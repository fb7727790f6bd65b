using UnityEngine;

/// <summary>
/// Hides its object a while after the last resetDelay, for effects that are shown again and again.
/// </summary>
public class UnActiveDelay : MonoBehaviour
{
    private float _endTime = -1f;

    public void resetDelay(float delay)
    {
        _endTime = Time.time + delay;
    }

    void Update()
    {
        if (_endTime >= 0 && Time.time >= _endTime)
        {
            _endTime = -1f;
            gameObject.SetActive(false);
        }
    }
}
