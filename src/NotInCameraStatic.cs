/*
 * Lazily created scene object that calls Update on every NotInCamera in _monos each frame,
 * standing in for Unity's own Update on deactivated objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotInCameraStatic : MonoBehaviour
{
    private static NotInCameraStatic _instance;

    public static NotInCameraStatic instance
    {
        get
        {
            // Created on first access; the new object is not marked to survive scene loads.
            if (_instance == null)
            {
                GameObject go = new GameObject("NotInCameraStatic");
                _instance = go.AddComponent<NotInCameraStatic>();
            }

            return _instance;
        }
    }

    public List<NotInCamera> _monos = new List<NotInCamera>();

    void Update()
    {
        for (int i = 0; i < _monos.Count; i++)
        {
            _monos[i].Update();
        }
    }
}
