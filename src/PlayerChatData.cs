/// <summary>
/// 聊天数据
/// </summary>
[System.Serializable]
public class PlayerChatData
{
	/// <summary>
	/// Reward notices use type 2. Objects built by the other constructors keep the reward fields at
	/// their initial value of 1.
	/// </summary>
	public PlayerChatData(int reason,int rewardtype,int id,int num)
	{
		_type =2;
		rewardReson = reason;
		rewardType = rewardtype;
		rewardId = id;
		rewardNum = num;
		createNewRecordID ();
	}
	 
    public PlayerChatData(string content)
    {
        _type = 2;
        _subType = 1;
        _content = content;
        createNewRecordID();
    }

    public PlayerChatData(int type, int uid, string content)
    {
        _type = type;
        _uid = uid;
        _content = content;
        // The sender's PlayerSNSInfo is fetched once here through getSnsInfo, not on later reads.
        snsInfo = GameData.itn.mp.playChatMan.getSnsInfo(uid,true);

		createNewRecordID ();
    }
	
	public PlayerChatData(int type, int uid, int targetId, string content)
	{
		_type = type;
        _uid = uid;
        _targetId = targetId;
		_content = content;
        snsInfo = GameData.itn.mp.playChatMan.getSnsInfo(uid, true);
        targetSnsInfo = GameData.itn.mp.playChatMan.getSnsInfo(targetId, true);

		createNewRecordID ();
	}

    public PlayerSNSInfo snsInfo;	//发起者

    public PlayerSNSInfo targetSnsInfo; //消息指向的目标玩家


    protected int _type;
    protected int _subType;
    protected int _uid;
    public bool isMyTeam = false;
    public int type
    {
        get
        {
            return _type;
        }
    }
    public int subType
    {
        get
        {
            return _subType;
        }
    }

	public int Uid
	{
		get
		{
			return _uid;
		}
	}

	protected string _content;
	protected int _targetId;

	public string Content
	{
        get
        {
            return _content;
        }
        set
        {
            _content = value;
        }
	}

	public int TargetId
	{
		get
		{
			return _targetId;
		}
	}

    /// <summary>
    /// Each shown constructor calls createNewRecordID, which overwrites this 1 and the creation
    /// time.
    /// </summary>
    private int _chatClientID = 1;  //客户端标示ID
	private System.DateTime _clientCreateTime = System.DateTime.Now;

    public int chatClientID
    {
        get { return this._chatClientID; }
       
    }
    public System.DateTime clientCreateTime
    {
        get
        {
            return _clientCreateTime;
        }
    }

    //右下角用户通知使用
    public int rewardReson = 1;
    public int rewardType = 1;
    public int rewardId = 1;
    public int rewardNum = 1;
    public bool isNew = false;

    private static int chatClientIDStatic = 100;

    private void createNewRecordID()
    {
    	// Hands out the static counter and then advances it, so the first object gets 100 and the
    	// next 101, with the counter shared by every instance.
    	_chatClientID = chatClientIDStatic;
    	_clientCreateTime = System.DateTime.Now;
    	chatClientIDStatic ++;
    }
	public byte[] record = null;

	public int recognitionState = 0;       //识别状态 0:未识别 1:识别成功 2:识别失败

	/// <summary>
	/// 服务器声音ID
	/// </summary>
	public int recordSvrID;
	/// <summary>
	/// 是否播放过
	/// </summary>
	public bool isPlayed = false;

    /// <summary>
    /// 最后一次播放或者是请求的时间
    /// </summary>
	public float lastSendGetVoiceTime = -100;


	/// <summary>
	/// Only types 0 and 1 can match; any other type, including 2, returns false even when compared
	/// with itself. Type 1 also compares _targetId. Content is compared by value and record by
	/// reference, so two distinct arrays with equal bytes differ while two nulls match. A null data
	/// throws NullReferenceException.
	/// </summary>
	public bool isSameChatData(PlayerChatData data) {
		if (this._type == data.type) {
			if (this._type == 0)
			{
				if (this._uid == data._uid
				    && this._content == data._content
				    && this.record == data.record
				    ) { 
					return true;
				}
			}
			else if (this._type == 1)
			{		
				if (this._uid == data._uid 
				    && this._targetId == data._targetId
				    && this._content == data._content
				    && this.record == data.record
				    ) {
					return true;
				}
			}
		}
		return false;
	}
}
