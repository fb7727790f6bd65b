using UnityEngine;

/// <summary>
/// The local transform values a Transform had when this was made.
/// </summary>
public class TransformInfo
{
    public Vector3 localScale;

    public TransformInfo(Transform tf)
    {
        localScale = tf.localScale;
    }
}
