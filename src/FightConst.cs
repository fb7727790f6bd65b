/*
 * Shared integer constants: a hit-point threshold and four distinct shoot state codes, 0 through
 * 3.
 */
using UnityEngine;

public class FightConst
{
	public const int HpBarLenMinHp = 10000;
	public const int ShootStateNone = 0;
	public const int ShootStateShoot = 1;
	public const int ShootStateSpeedUp = 2;
	public const int ShootStateDefend = 3;
}
