/*
 * Counts retainTime down by frame time and, on the frame it first reaches zero, returns this
 * GameObject to the object pool under poolKey; afterwards Update does nothing.
 */
using UnityEngine;

public class RecyleDelay : MonoBehaviour
{
    public float retainTime = 2;
    public string poolKey;
    GameObject _gameobject;
    void Update()
    {
        if (_gameobject == null)
        {
            _gameobject = this.gameObject;
        }
        if (retainTime <= 0)
        {
            return;
        }
        retainTime -= Time.deltaTime;
        if (retainTime <= 0)
        {
            PoolObjManager.recycleGameObj(_gameobject, poolKey);
        }
    }
    
}
