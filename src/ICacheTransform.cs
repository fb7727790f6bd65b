/*
 * Lets an object expose a Transform through the read-only cacheTransform property.
 */
using UnityEngine;

public interface ICacheTransform
{
    Transform cacheTransform { get; }
}
