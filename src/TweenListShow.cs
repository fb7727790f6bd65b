using UnityEngine;

/// <summary>
/// A component added to objects by name through ParamMono.
/// </summary>
public class TweenListShow : MonoBehaviour
{
}
