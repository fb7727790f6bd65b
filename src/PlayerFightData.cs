using UnityEngine;
using MyDll;
using UnityEngine.EgretUI;

/// <summary>
/// Has no fields or behaviour.
/// </summary>
public class PlayerFightData
{
    public PlayerFightData()
    {
	}
}
