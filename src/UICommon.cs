using UnityEngine;

/// <summary>
/// This component has no behaviour.
/// </summary>
public class UICommon : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
}
