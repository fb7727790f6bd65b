using UnityEngine;

/// <summary>
/// Keeps the battle camera Distance units back from its actor along the camera's own view
/// direction, so the camera's angle never changes while it follows. _moveType 0 follows at once,
/// 1 eases in by _strengSpeed per second, 2 moves at most _moveSpeed units per second.
/// </summary>
public class GameCameraAction : MonoBehaviour
{
    public Transform actor;
    public float Distance = 20f;
    public int _moveType = 0;
    public float _strengSpeed = 5f;
    public float _moveSpeed = 20f;

    private float _shakeStrength;
    private float _shakeSpeed;
    private bool _isShaking = false;
    private Vector3 _followPos;
    private bool _hasFollowPos = false;

    /// <summary>
    /// dir 1 starts a shake that lasts until a call with dir -1.
    /// </summary>
    public void alwaysShake(float strength, int dir, float speed)
    {
        _shakeStrength = strength;
        _shakeSpeed = speed;
        _isShaking = dir > 0;
    }

    void LateUpdate()
    {
        if (actor == null)
        {
            _hasFollowPos = false;
            return;
        }
        Vector3 target = actor.position - transform.forward * Distance;
        if (!_hasFollowPos || _moveType == 0)
        {
            _followPos = target;
            _hasFollowPos = true;
        }
        else if (_moveType == 1)
        {
            _followPos = Vector3.Lerp(_followPos, target, Mathf.Clamp01(_strengSpeed * Time.deltaTime));
        }
        else
        {
            _followPos = Vector3.MoveTowards(_followPos, target, _moveSpeed * Time.deltaTime);
        }
        Vector3 pos = _followPos;
        if (_isShaking)
        {
            pos += transform.up * Mathf.Sin(Time.time * _shakeSpeed) * _shakeStrength;
        }
        transform.position = pos;
    }
}
