/*
 * Lets an object expose a GameObject through the read-only cacheGameObject property.
 */
using UnityEngine;

public interface ICacheGameObject
{
    GameObject cacheGameObject { get; }
}
