/*
 * Integer constants: a default tank skin number and three team state codes, 0 through 2.
 */
using UnityEngine;

public class GameConst
{
	public const int DefaultTankSkin = 6;
	public const int TeamState_Wait = 0;
	public const int TeamState_Matching = 1;
	public const int TeamState_Fight = 2;
}
