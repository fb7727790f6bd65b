/*
 * Tracks one timed buff on a tank: its config, its start and end times taken from server time, and
 * an optional pooled particle effect. The constructor looks up the config, sets the times and
 * takes the effect from the pool in an inactive state. play attaches or positions the effect at a
 * transform and starts the particles. stop deactivates the effect, returns it to the pool and
 * stops the particles. Both play and stop only log a warning when no particle system was found on
 * the effect.
 */
using UnityEngine;

/// <summary>
/// 坦克buff
/// </summary>
public class GameActorTankBuff {
    public int buffId;
    public System.DateTime startTime;
    public System.DateTime endTime;
    public GameObject effect;
    public bool isPlay = false;
    private BuffConfig config;
    private ParticleSystem ptSystem;

    /// <summary>
    /// An endTime of -1 means the configured duration is used; the value is in milliseconds, since
    /// setEndTime divides it by 1000.
    /// </summary>
    public GameActorTankBuff(int buffId,float endTime = -1) {
        this.buffId = buffId;
        config = GameData.itn.cfg.getBuffConfig(buffId);
        if (endTime == -1) {
            endTime = config.time;
        }
        startTime = DateUtil.ConvertIntDateTime(DateUtil.ConvertDateTimeInt(GameData.itn.serverTime));
        setEndTime(endTime);
        if (!string.IsNullOrEmpty(config.effectName)) {
            GameObject g = ResManager.instance.getRes(config.effectName) as GameObject;
            if (g != null) {
                effect = PoolObjManager.getGameObj(g);
            }
        }
        isPlay = false;//播放状态
        if (effect != null) {
            initParticleSystem();
            effect.SetActive(false);
        }
    }

    /// <summary>
    /// 查找特效上的粒子系统
    /// </summary>
    private void initParticleSystem() {
        if(effect ==null){
            MyLog.LogWarning(" buff effect is null");
            return;
        }
        ptSystem = effect.GetComponent<ParticleSystem>();
        if (ptSystem == null) {
            ptSystem = effect.GetComponentInChildren<ParticleSystem>();
        }
        if (ptSystem == null) {
            MyLog.LogWarning("can not find paticle");
            return;
        }
    }

    public void play(Transform parent) {
        if(ptSystem==null){
            MyLog.LogWarning("can not find paticle");
            return;
        }
        // A haveParent of 1 makes the effect follow parent; any other value only places it at
        // parent's current position.
        if (config.haveParent == 1) {
            effect.transform.parent = parent;
            effect.transform.localPosition = Vector3.zero;
        } else {
            effect.transform.position = parent.position;
        }
        effect.SetActive(true);
        isPlay = true;
        ptSystem.Play();
    }

    public void stop() {
        if (ptSystem == null) {
            MyLog.LogWarning("can not find paticle");
            return;
        }
        if (effect != null) {
            effect.SetActive(false);
            PoolObjManager.recycleGameObj(effect);
            effect.transform.parent = PoolObjManager.getPoolObjParent("poolparent_buffer_effect");
        }
        isPlay = false;
        ptSystem.Stop();
    }

    public void setEndTime(float endTime) {
        // Dividing by 1000 turns milliseconds into the unit of the integer conversion, so endTime
        // 5000 adds 5 to the converted server time.
        this.endTime = DateUtil.ConvertIntDateTime(DateUtil.ConvertDateTimeInt(GameData.itn.serverTime) + endTime / 1000);
    }
}
