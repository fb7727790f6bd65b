/// <summary>
/// Tank ids shown by the role model; world is the tank the main screen shows (id 1).
/// </summary>
public enum TankCampType
{
    world = 1,
}
