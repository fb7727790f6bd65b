/*
 * Builds one equipment entry from a server id and a tank config id. It resolves the tank config,
 * then the cannon config for the first id of each cannonID entry. An unknown tank config leaves
 * config null and the cannon list empty.
 */
using System.Collections.Generic;

public class RoleEquip
{
    public int configID;
    public TankConfig config;
    public int serverID;
    public List<CannonConfig> cannonConfigList;
    public int hitType = 4;
    
    public RoleEquip(int serverId, int configId)
    {
        if (cannonConfigList == null)
        {
            cannonConfigList = new List<CannonConfig>();
        }
        configID = configId;
        serverID = serverId;

         config = GameData.itn.cfg.getTankConfigByID(configId);

         if (config == null)
         {
             return;
         }
         for (int i = 0; i < config.cannonID.Length; i++)
         {
             CannonConfig cannonConfig = GameData.itn.cfg.getCannonConfig(config.cannonID[i][0]);
             cannonConfigList.Add(cannonConfig);
         }
    }
}
