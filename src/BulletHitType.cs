/// <summary>
/// Two bullet hit kinds: Other is 0 and Tank is 1.
/// </summary>
public enum BulletHitType
{
    Other = 0,
    Tank = 1,
}
