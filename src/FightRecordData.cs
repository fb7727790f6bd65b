//别人的战报
public class FightRecordData
{
    public int recordid;
    public int uid;
    /// <summary>
    /// The constructor stores this array by reference, so later changes to the caller's array show
    /// here.
    /// </summary>
    public byte[] recordData;
    public string mes;
    public FightRecordData(int recordid, int uid, byte[] recordData, string mes)
    {
        this.recordid = recordid;
        this.uid = uid;
        this.recordData = recordData;
        this.mes = mes;
    }
}
