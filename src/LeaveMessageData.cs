/// <summary>
/// 留言数据
/// </summary>
[System.Serializable]
public class LeaveMessageData
{
    public bool IsNew;

    /// <summary>
    /// Each of the three parameterized constructors stamps MessageIdx from the shared static
    /// _mesIndex and then increments it, so messages created in one run get 1, 2, 3 and so on. The
    /// parameterless constructor leaves MessageIdx at 0 and does not advance the counter.
    /// </summary>
    public LeaveMessageData(int uid, int targetId, string name, string face, string content, System.DateTime time, int like)
    {
        Uid = uid;
        TargetId = targetId;
        Name = name;
        Face = face;
        Content = content;
        LogTime = time;
        LikeCount = like;
        MessageIdx = _mesIndex;
        _mesIndex ++;
    }

    /// <summary>
    /// Uid, MesId and LogTime keep their defaults here: 0, 0 and DateTime.MinValue.
    /// </summary>
    public LeaveMessageData(int targetId, string name, string face, string content, int like)
    {
        TargetId = targetId;
        Name = name;
        Face = face;
        Content = content;
        LikeCount = like;
        MessageIdx = _mesIndex;
        _mesIndex ++;
    }

    public LeaveMessageData(int uid, int targetId, int mesId, string name, string face, string content, int like, int liked, int sex)
    {
        Uid = uid;
        TargetId = targetId;
        MesId = mesId;
        Name = name;
        Face = face;
        Content = content;
        LikeCount = like;
        Liked = liked;
        this.sex = sex;
        MessageIdx = _mesIndex;
        _mesIndex ++;
    }

    public LeaveMessageData()
    {

    }

	public int Uid { get; private set; }

	public int TargetId { get; private set; }

	public string Name { get; private set; }

	public string Face { get; private set; }

	/// <summary>
	/// Apart from sex, Content and LikeCount are the only properties that stay writable from
	/// outside after construction.
	/// </summary>
	public string Content { get; set; }

	public System.DateTime LogTime { get; private set; }
	
    public int LikeCount { get; set; }

    public int Liked { get; private set; }

    public int MesId { get; private set; }

    public int MessageIdx { get; private set; }

    public int sex { get; set; }

    private static int _mesIndex = 1;
}
