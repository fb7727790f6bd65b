/*
 * Declares an empty PlayerFightData class with only a parameterless constructor.
 */
using UnityEngine;

public class PlayerFightData
{
    public PlayerFightData()
    {
	}
}
