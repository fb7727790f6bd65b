/*
 * Integer codes for map obstruction kinds, numbered 0 to 3: ground, box, water, other.
 */
using UnityEngine;

public class MapObstructType
{
	public const int Ground = 0;
	public const int Box = 1;
	public const int Water = 2;
	public const int Other = 3;
}
