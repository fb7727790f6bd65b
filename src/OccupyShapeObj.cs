/*
 * Loads, places and recolors a scene effect for an occupy area, choosing the prefab by occupyType.
 * creatSceneRect starts an asynchronous load through ResManager. Its callback instantiates the
 * prefab, records each particle start size by path in _effectParticeBeginSizeDict, then calls
 * updateRectEffect. updateRectEffect moves the effect to rect's center, scales type-2 particles by
 * rect.width, and turns children on or off by colorid or by the local player's team.
 * colorUpdateOld is shared between calls, and setLineEnd stretches the "line" child toward a
 * point.
 */
using UnityEngine;
using System.Collections.Generic;


public class OccupyShapeObj  {
	public int id;
	public int teamID;
	public int colorid;
	public int shapeX;
	public int shapeY;
	public int shapeW;
	public int shapeH;
	public int occupyType = 1;//1:基地，2占领区
    public int shapeType = 1;
    public Vector3 pos = Vector3.zero;
    /// <summary>
    /// rect's x/y map to world X/Z: the effect sits at (center.x, 0.1, center.y), and for type 2
    /// the width multiplies particle start sizes.
    /// </summary>
    public Rect rect=new Rect(0, 0, 0, 0);
	public GameObject effectObj = null;
	public GameObject effectPre = null;
    /// <summary>
    /// Also forms the first half of the ring child's name, e.g. a change from 1 to 2 enables
    /// zhanlingquyuzhuan_1_2.
    /// </summary>
    private int colorUpdateOld = -1;

	public OccupyShapeObj() {
		
	}

    public void creatSceneRect() {
        if (effectObj == null) {
            if (occupyType == 1) {
                ResManager.instance.load("effect_scene_fuhuodian", loadedRectEffect);
            } else {
                ResManager.instance.load("effect_scene_zhanlingquyu", loadedRectEffect);
            }
        } else {
            updateRectEffect();
        }
    }

	/// <summary>
	/// Results that are not GameObjects are ignored. effectObj must be set before
	/// initEffectParticleScale, because it is the root for every recorded path.
	/// </summary>
	private void loadedRectEffect(object res, object info) {
		if (res != null && res is GameObject) {
			effectPre = res as GameObject;
			GameObject effectObj1 = GameObject.Instantiate(res as GameObject, Vector3.zero, Quaternion.identity);
			effectObj= effectObj1;
			effectObj.SetActive(true);

            initEffectParticleScale(effectObj.transform);
            updateRectEffect();
		}
    }

    /// <summary>
    /// 初始化缩放
    /// </summary>
    private void initEffectParticleScale(Transform tf) {
        // Paths are relative to effectObj, so setScaleFromInitDataDict finds the same keys later.
        string tfName = TransformUtil.getObjPath(tf,  effectObj.transform)  ;
        // Nodes without a ParticleSystem store 1, but they are never rescaled.
        float values = 1f  ;
        if (tf.GetComponent<ParticleSystem>() != null) {
            values = tf.GetComponent<ParticleSystem>().main.startSizeMultiplier;
         }
        // Siblings with the same name share one path, so the later sibling's size overwrites the
        // earlier entry.
        _effectParticeBeginSizeDict[tfName] = values;
       
        for (int i = 0; i < tf.childCount; i++ ) {
            initEffectParticleScale(tf.GetChild(i));
		}
	}
    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="tf"></param>
    private void setScaleFromInitDataDict(Transform tf ,float len   ) {
        string path = TransformUtil.getObjPath(tf, effectObj.transform);
        ParticleSystem ps = tf.GetComponent<ParticleSystem>();
        // Nodes with no recorded entry keep their current size.
        if (ps!=null&&_effectParticeBeginSizeDict.ContainsKey(path)){
            
             float v = _effectParticeBeginSizeDict[path];  
            // This sets the start size from the recorded start size times the rect width, so
            // repeated calls start again from the recorded value.
            ParticleSystem.MainModule main = ps.main;
            // E.g. a recorded 0.5 and a rect.width of 4 give a start size multiplier of 2.
            main.startSizeMultiplier = v * len;
        }
        for (int i = 0; i < tf.childCount; i++) {
            
      
            setScaleFromInitDataDict(tf.GetChild(i),len);
        }
    }
    private Dictionary<string, float> _effectParticeBeginSizeDict = new Dictionary<string, float>();
    public void updateRectEffect() {
     
        // Each run ends by recording colorid as colorUpdateOld, so a repeat call with the same
        // colorid changes nothing. The first call with the effect loaded always runs, because -1
        // never matches a team color; a call before that returns without recording anything.
        if(colorUpdateOld ==colorid || effectObj == null) {
            return;
        }
        if (effectObj != null) {
            effectObj.transform.position = new Vector3(rect.center.x, 0.1f, rect.center.y);
            if (occupyType == 2) {
                //缩放
                setScaleFromInitDataDict(effectObj.transform, rect.width );
                //是否使用蓝色/红色的特效
                string pre = "zhanlingquyu_";
                Transform[] objs = TransformUtil.getChildsByPreName(effectObj.transform, pre, 0);
                for (int i = 0; i < objs.Length; i++) {
                    // Only the child named exactly pre+colorid stays on, e.g. zhanlingquyu_2 for
                    // colorid 2. Every other prefix match is hidden.
                    bool active = objs[i].gameObject.name == pre + colorid;
                    objs[i].gameObject.SetActive(active);
                }
                //开启环形的特效
                string pre1 = "zhanlingquyuzhuan_";
                Transform[] objs1 = TransformUtil.getChildsByPreName(effectObj.transform, pre1,-1);                
                for (int i = 0; i < objs1.Length; i++) {
                    // colorUpdateOld still holds the previous color here, because it is only
                    // updated at the end. The ring therefore plays only for that exact old-to-new
                    // pair.
                    bool active = objs1[i].gameObject.name == pre1 + colorUpdateOld+"_"+ colorid;
                    objs1[i].gameObject.SetActive(active);
                    if (active) {
                        objs1[i].GetComponent<ParticleSystem>().Play();
                    }
                }
            } else if (occupyType == 1) {
                Transform[] objs = TransformUtil.getChildsByPreName(effectObj.transform, "fuhuodian_",1);
                // In other modes the base children keep their prefab active states.
                if(DungeonSceneMan.instance.isTeam5V5Type|| DungeonSceneMan.instance.isBattleFreeType|| DungeonSceneMan.instance.isNewPlayerModeType) {
                    TeamDungeonPlayerInfo teamDungeonPlayerInfo = TeamDungeonController.instance.curMePlayerInfo;
                    // Index 0 is shown when colorid is the local player's team or
                    // calBulletTeamColorID maps it to 1. Otherwise index 1 is shown.
                    if ((teamDungeonPlayerInfo != null && teamDungeonPlayerInfo.teamid == colorid)|| TeamDungeonController.instance.calBulletTeamColorID(colorid)==1) {
                        for (int i = 0; i < objs.Length; i++) {
                            objs[i].gameObject.SetActive(i == 0);
                        }
                    } else {
                        for (int i = 0; i < objs.Length; i++) {
                            objs[i].gameObject.SetActive(i == 1);
                        }
                    }
                }
                areaEffect = TransformUtil.tryGetGameObject(effectObj.transform, "areaEffect");
                // The area plays only once client play time has passed the server fight start
                // time.
                if (areaEffect!=null&& TeamDungeonController.instance.curFightSvrBeginTime< TeamDungeonController.instance.curClientFightPlayTime ) {
                    playOpenArea();
                }
			}
			setLine();
		}	
        colorUpdateOld = colorid;
    }
    private GameObject areaEffect;
    /// <summary>
    /// Sets the animator's "state" to 1, then schedules areaEffect and each child of effectObj that
    /// is inactive at that moment for destruction after 5 seconds.
    /// </summary>
    public void playOpenArea() {
        if (areaEffect != null) {
            Animator animator = areaEffect.GetComponent<Animator>();                
            if (animator!=null) {
                animator.SetInteger("state", 1);
            }
            GameObject.Destroy(areaEffect.gameObject, 5f);
            for (int i = effectObj.transform.childCount - 1; i >= 0; i--) {
                if ( !effectObj.transform.GetChild(i).gameObject.activeSelf ) {
                    GameObject.Destroy(effectObj.transform.GetChild(i).gameObject, 5f);
                }
            }
        }
    }
    private void setLine() {
        Transform line = effectObj.transform.Find("line");
        if (line == null) {
            return;
        } 
        //占领区+ free不出来
        if (!DungeonSceneMan.instance.isBattleFreeType || DungeonSceneMan.instance.isTeam5V5Type) {
            line.gameObject.SetActive(false);
            return;
        }
        line.gameObject.SetActive(false);
     
    }
    /// <summary>
    /// Captured from the line on the first setLineEnd call, so each stretch starts from the
    /// original scale instead of compounding.
    /// </summary>
    private TransformInfo _lineTransformInfo = null;
    
    public void setLineEnd(Vector3 pos,float dis) {
        if (effectObj != null && occupyType == 1 ) {
            Transform line = effectObj.transform.Find("line");
            if (_lineTransformInfo == null) {
                _lineTransformInfo = new TransformInfo(line);
            }
            line.transform.LookAt(pos);
            // E.g. a target 10 units away with dis 2 makes the z scale 8 times the original. If
            // dis exceeds the distance, the result is negative.
            float _dis = Vector3.Distance(line.position, pos)- dis;
            Vector3 localScale =  new Vector3(_lineTransformInfo.localScale.x, _lineTransformInfo.localScale.y, _lineTransformInfo.localScale.z *_dis);

            line.localScale = localScale;
        }
    }
	

}
