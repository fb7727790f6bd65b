/// <summary>
/// Pairs one tank unlock config with the tank configs resolved from its tankIds, rebuilt as a new
/// array on each update, and an unlocked flag that starts false.
/// </summary>
public class PlayerTankData
{
    public TankUnlockConfig config;
    public TankConfig[] tankConfigs;
    public bool isUnlocked;

    public PlayerTankData(TankUnlockConfig config)
    {
        update(config);
    }

    public void update(TankUnlockConfig config)
    {
        this.config = config;
        tankConfigs = new TankConfig[config.tankIds.Length];
        for (int i = 0; i < tankConfigs.Length; i++)
        {
            tankConfigs[i] = GameData.itn.cfg.getTankConfigByID(config.tankIds[i]);
        }
    }
}
