using UnityEngine;

/// <summary>
/// Cached GameObject, Transform and particle of a loaded visual; mChildOrSelfParticle is null when
/// the object holds no ParticleSystem.
/// </summary>
public class CachSimpleComponent
{
    public GameObject mGameObject;
    public Transform mTransfrom;
    public CacheParticle mChildOrSelfParticle;

    public CachSimpleComponent(GameObject go)
    {
        mGameObject = go;
        mTransfrom = go.transform;
        if (go.GetComponentInChildren<ParticleSystem>() != null)
        {
            mChildOrSelfParticle = new CacheParticle(mTransfrom);
        }
    }

    public void dispose()
    {
        mGameObject = null;
        mTransfrom = null;
        mChildOrSelfParticle = null;
    }
}
