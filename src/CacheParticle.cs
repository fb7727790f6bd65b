/*
 * initTF must run before play, stop or isPlaying can find a system. It runs from the Transform
 * constructor, or later after the parameterless one. Until then, or when no system is found,
 * isPlaying is false and play and stop do nothing.
 */
using UnityEngine;

/// <summary>
/// A pooled effect object and the first ParticleSystem on it or under it.
/// </summary>
public class CacheParticle : PoolGameObject
{
    ParticleSystem _particle;

    public CacheParticle()
    {
    }

    public CacheParticle(Transform tf)
    {
        initTF(tf);
    }

    public override void initTF(Transform tf)
    {
        base.initTF(tf);
        _particle = tf.GetComponentInChildren<ParticleSystem>();
    }

    public bool isPlaying
    {
        get { return _particle != null && _particle.isPlaying; }
    }

    public void play(bool withChildren)
    {
        if (_particle != null)
        {
            _particle.Play(withChildren);
        }
    }

    public void stop(bool withChildren)
    {
        if (_particle != null)
        {
            _particle.Stop(withChildren);
        }
    }
}
