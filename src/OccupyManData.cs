/*
 * Plain data for an occupation fight: dropped items with a position and end time, and the occupy
 * state. That state holds shape areas, capture-bar progress per team, the birth areas and the
 * capture area. updateLineEffect aims every birth area's line at the capture area's centre.
 */
using System.Collections.Generic;
using UnityEngine;

/**掉落物显示*/
public class DropPointData
{
    public int dropID;
    /**掉落物所在的位置*/
    public Vector3 pos = Vector3.zero;
    public float endTime;
}

/**占领活动相关的信息*/
public class OccupyFightData
{
    public List<OccupyShapeObj> shapDatas = new List<OccupyShapeObj>();
    /**当前占领条东家队伍*/
    public int curCapTeamId;
    /**占领条展示的队伍*/
    public int curCapBarTeamId;
    /**占领条进度*/
    public int curCapBarProcess;
    /// <summary>
    /// Maps a team id to that team's capture progress.
    /// </summary>
    public Dictionary<int, int> _teamToTeamCapProcess = new Dictionary<int, int>();
    /**出生区域(↖位置)*/
    public OccupyShapeObj bornArea;
    /**出生区域(↑位置)*/
    public List<OccupyShapeObj> otherBornAreas = new List<OccupyShapeObj>();
    /**占领区域*/
    public OccupyShapeObj capArea;

    /**
     * 当本队伍占领成功的时候的时候控制连线
     * */
    public void updateLineEffect()
    {
        // Lines are set only when the main birth area, the capture area and at least one other
        // birth area all exist. The rect's y becomes world z at height 0.1, so a capture rect
        // centred at (10, 4) with width 6 gives line end (10, 0.1, 4) and width 6.
        if (bornArea != null && capArea != null && otherBornAreas.Count > 0)
        {
            this.bornArea.setLineEnd(new Vector3(capArea.rect.center.x, 0.1f, capArea.rect.center.y), capArea.rect.width);

            for (int i = 0; i < otherBornAreas.Count; i++)
            {
                this.otherBornAreas[i].setLineEnd(new Vector3(capArea.rect.center.x, 0.1f, capArea.rect.center.y), capArea.rect.width);
            }
        }
    }
}
