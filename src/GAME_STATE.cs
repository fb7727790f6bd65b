/// <summary>
/// States of GameModeController. Every fight state is 10 or above and no other state is, because
/// GameModeController.isFightState tests (int)state >= 10.
/// </summary>
public enum GAME_STATE
{
    INIT = 0,
    PRELOADING = 1,
    LOGIN = 2,
    NORMAL = 3,

    FIGHT_LOADING = 10,
    FIGHT_READY = 11,
    FIGHTING = 12,
    FIGHTING_STOP = 13,
    FIGHT_READY_END = 14,
    FIGHT_END = 15,
}
