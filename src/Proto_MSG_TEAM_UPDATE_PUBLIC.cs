/// <summary>
/// Defines request messages, each a ProtoDataClass subclass that turns a few typed fields into
/// bytes and back. A message is built either from its field values or from a BinaryReader. The
/// reader constructor passes the reader to the base constructor first, then reads the fields in
/// exactly the order writeBytes emits them, so the two methods must always be changed together.
/// getProtoID returns a fixed number for each top-level message, while the two element classes held
/// in arrays have no override here and are encoded inside their parent. ToString renders the fields
/// as a brace-wrapped key:value list.
/// </summary>
public class Proto_MSG_TEAM_UPDATE_PUBLIC : ProtoDataClass
{
	/// <summary>
	/// Travels as one byte, so only 0 to 255 can be encoded; Convert.ToByte in writeBytes throws
	/// OverflowException outside that range instead of truncating.
	/// </summary>
	public int is_public ;

	public Proto_MSG_TEAM_UPDATE_PUBLIC()
	{
		// The parameterless constructor leaves is_public at 0 and only sets isConfirm; the same
		// isConfirm value is repeated in each field-setting constructor, so changing it means
		// editing each of them.
		isConfirm = true;
	}
	public Proto_MSG_TEAM_UPDATE_PUBLIC(int is_public)
	{
		isConfirm = true;
		this.is_public = is_public;
	}


	/// <summary>
	/// Unlike the other two constructors, this one does not set isConfirm, so after decoding it
	/// holds whatever the base constructor leaves.
	/// </summary>
	public Proto_MSG_TEAM_UPDATE_PUBLIC(System.IO.BinaryReader br):base(br)
	{
		// A decoded is_public is always in 0..255 because it comes from one unsigned byte widened
		// to int.
		this.is_public =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		// A fixed constant per class; two message classes returning the same number could not be
		// told apart by this value.
		return 822;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		// Only the field bytes are written here; for is_public = 1 the body is the single byte 1.
		bw.writeByte(System.Convert.ToByte(this.is_public));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		// For is_public = 1 the result is {is_public:1}.
		build.Append("{");
		build.Append("is_public:");
		build.Append(is_public);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// Carries no fields: writeBytes emits nothing and the reader constructor consumes nothing beyond
/// what the base constructor reads, so the message is distinguished by its protocol number alone.
/// </summary>
public class Proto_MSG_EQUIP_GET_LIST : ProtoDataClass
{

	public Proto_MSG_EQUIP_GET_LIST()
	{
		isConfirm = true;
	}

	public Proto_MSG_EQUIP_GET_LIST(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 901;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		// With no fields, ToString returns just {}.
		return build.ToString();
	}
}
public class Proto_MSG_EQUIP_UPGRADE : ProtoDataClass
{
	/// <summary>
	/// Sent as four bytes through the ProtoStreamUtil Reverse helpers, so the full uint range fits
	/// with no range check.
	/// </summary>
	public uint equip_id ;

	public Proto_MSG_EQUIP_UPGRADE()
	{
		isConfirm = true;
	}
	public Proto_MSG_EQUIP_UPGRADE(uint equip_id)
	{
		isConfirm = true;
		this.equip_id = equip_id;
	}


	public Proto_MSG_EQUIP_UPGRADE(System.IO.BinaryReader br):base(br)
	{
		// Decoding must use the same Reverse helper pair as writeBytes so the four bytes are
		// interpreted in matching order.
		this.equip_id =(uint) ProtoStreamUtil.readUInt32Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 903;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt32Reverse(this.equip_id,bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("equip_id:");
		build.Append(equip_id);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_EQUIP_DO_EQUIP : ProtoDataClass
{
	/// <summary>
	/// pos is one byte (0..255) and equip_id four bytes.
	/// </summary>
	public int pos ;
	public uint equip_id ;

	public Proto_MSG_EQUIP_DO_EQUIP()
	{
		isConfirm = true;
	}
	public Proto_MSG_EQUIP_DO_EQUIP(int pos, uint equip_id)
	{
		isConfirm = true;
		this.pos = pos;
		this.equip_id = equip_id;
	}


	public Proto_MSG_EQUIP_DO_EQUIP(System.IO.BinaryReader br):base(br)
	{
		// pos is read before equip_id, matching writeBytes; the body is 5 bytes, for example pos 2
		// and equip_id 7 give the byte 2 followed by the four bytes of 7.
		this.pos =(int) br.ReadByte();
		this.equip_id =(uint) ProtoStreamUtil.readUInt32Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 905;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.pos));
		ProtoStreamUtil.writeUInt32Reverse(this.equip_id,bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("pos:");
		build.Append(pos);
		build.Append(",");
		build.Append("equip_id:");
		build.Append(equip_id);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK : ProtoDataClass
{
	/// <summary>
	/// One byte on the wire, so values above 255 make writeBytes throw OverflowException.
	/// </summary>
	public int tank_id ;

	public Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK()
	{
		isConfirm = true;
	}
	public Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK(int tank_id)
	{
		isConfirm = true;
		this.tank_id = tank_id;
	}


	public Proto_MSG_EQUIP_MANUAL_UNLOCK_TANK(System.IO.BinaryReader br):base(br)
	{
		this.tank_id =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 914;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.tank_id));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("tank_id:");
		build.Append(tank_id);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty in both directions.
/// </summary>
public class Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST : ProtoDataClass
{

	public Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST()
	{
		isConfirm = true;
	}

	public Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 917;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_RANK_GET_INFO : ProtoDataClass
{
	/// <summary>
	/// type is encoded as a single byte, range 0..255.
	/// </summary>
	public int type ;

	public Proto_MSG_RANK_GET_INFO()
	{
		isConfirm = true;
	}
	public Proto_MSG_RANK_GET_INFO(int type)
	{
		isConfirm = true;
		this.type = type;
	}


	public Proto_MSG_RANK_GET_INFO(System.IO.BinaryReader br):base(br)
	{
		this.type =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 1251;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.type));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("type:");
		build.Append(type);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_REQUEST_ENTER : ProtoDataClass
{
	/// <summary>
	/// Four-byte unsigned value written and read with the ProtoStreamUtil Reverse helpers.
	/// </summary>
	public uint run_time ;

	public Proto_MSG_BATTLE_REQUEST_ENTER()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_REQUEST_ENTER(uint run_time)
	{
		isConfirm = true;
		this.run_time = run_time;
	}


	public Proto_MSG_BATTLE_REQUEST_ENTER(System.IO.BinaryReader br):base(br)
	{
		this.run_time =(uint) ProtoStreamUtil.readUInt32Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1701;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt32Reverse(this.run_time,bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("run_time:");
		build.Append(run_time);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// In this group, isConfirm is set to false only here and in Proto_MSG_BATTLE_SHOOT_STATE; every
/// other constructor that sets it uses true.
/// </summary>
public class Proto_MSG_BATTLE_PLAYER_MOVE : ProtoDataClass
{
	/// <summary>
	/// Two bytes on the wire, so 0..65535; a negative index makes Convert.ToUInt16 throw.
	/// </summary>
	public int index ;
	public int move_state ;
	/// <summary>
	/// The number of samples goes on the wire as one byte, so at most 255 can be written;
	/// writeBytes and ToString read Length with no null check, so the array must be assigned before
	/// either is called.
	/// </summary>
	public Proto_MSG_BATTLE_PLAYER_MOVE_move_data[] move_data;

	public Proto_MSG_BATTLE_PLAYER_MOVE()
	{
		isConfirm = false;
	}
	public Proto_MSG_BATTLE_PLAYER_MOVE(int index, int move_state, Proto_MSG_BATTLE_PLAYER_MOVE_move_data[] move_data)
	{
		isConfirm = false;
		this.index = index;
		this.move_state = move_state;
		this.move_data = move_data;
	}


	public Proto_MSG_BATTLE_PLAYER_MOVE(System.IO.BinaryReader br):base(br)
	{
		this.index =(int) ProtoStreamUtil.readUInt16Reverse(br);
		this.move_state =(int) br.ReadByte();
		// The count is read first, then each element constructor consumes its own fields from the
		// same reader, so elements must be decoded strictly one after another.
		int move_data_len = br.ReadByte();
		// A count of 0 gives an empty array, not null, so ToString and writeBytes still work on a
		// decoded message.
		this.move_data = new Proto_MSG_BATTLE_PLAYER_MOVE_move_data[move_data_len];
		for(int i = 0; i < move_data_len; i++)
		{
			this.move_data[i] =  new Proto_MSG_BATTLE_PLAYER_MOVE_move_data(br) ;
		}
	}
	public override uint getProtoID ()
	{
		return 1705;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		// Body size is 4 bytes plus 8 per sample: 2 for index, 1 for move_state, 1 for the count,
		// then 4+2+2 per element; three samples give 4 + 24 = 28 bytes.
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.index),bw);
		bw.writeByte(System.Convert.ToByte(this.move_state));
		// For 256 or more samples Convert.ToByte throws here, after index and move_state have
		// already been appended to bw.
		bw.writeByte(System.Convert.ToByte(this.move_data.Length));
		for(int i = 0; i < this.move_data.Length; i++)
		{
			// Each element writes only its own fields; no protocol number precedes it.
			this.move_data[i].writeBytes(bw);
		}


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("index:");
		build.Append(index);
		build.Append(",");
		build.Append("move_state:");
		build.Append(move_state);
		build.Append(",");
		build.Append("move_data:");
		// Arrays print as [len:N, then comma-separated elements; two samples give
		// move_data:[len:2,{...},{...}] and none gives move_data:[len:0,].
		build.Append("[len:"+move_data.Length+",");
		for(int i = 0; i < move_data.Length; i++)
		{
		    if(i != 0)
		    {
		        build.Append(",");
		    }
		    build.Append(move_data[i].ToString());
		}
		build.Append("]");
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// Element type held in Proto_MSG_BATTLE_PLAYER_MOVE.move_data; it does not override getProtoID and
/// is encoded by the parent's writeBytes loop.
/// </summary>
public class Proto_MSG_BATTLE_PLAYER_MOVE_move_data : ProtoDataClass
{
	public uint runtime ;
	public int x ;
	public int y ;

	public Proto_MSG_BATTLE_PLAYER_MOVE_move_data()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_PLAYER_MOVE_move_data(uint runtime, int x, int y)
	{
		isConfirm = true;
		this.runtime = runtime;
		this.x = x;
		this.y = y;
	}


	public Proto_MSG_BATTLE_PLAYER_MOVE_move_data(System.IO.BinaryReader br):base(br)
	{
		// Each sample is exactly 8 bytes, runtime 4 then x 2 then y 2; the parent's read loop
		// depends on this fixed size and order to find where the next sample starts.
		this.runtime =(uint) ProtoStreamUtil.readUInt32Reverse(br);
		// x and y decode as unsigned 16-bit values, so a decoded coordinate is always in 0..65535;
		// on write a negative x or y makes Convert.ToUInt16 throw.
		this.x =(int) ProtoStreamUtil.readUInt16Reverse(br);
		this.y =(int) ProtoStreamUtil.readUInt16Reverse(br);
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt32Reverse(this.runtime,bw);
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.x),bw);
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.y),bw);

	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("runtime:");
		build.Append(runtime);
		build.Append(",");
		build.Append("x:");
		build.Append(x);
		build.Append(",");
		build.Append("y:");
		build.Append(y);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; only the protocol number distinguishes this message.
/// </summary>
public class Proto_MSG_BATTLE_HEART : ProtoDataClass
{

	public Proto_MSG_BATTLE_HEART()
	{
		isConfirm = true;
	}

	public Proto_MSG_BATTLE_HEART(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1714;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; writeBytes adds nothing to bw.
/// </summary>
public class Proto_MSG_BATTLE_EXIT : ProtoDataClass
{

	public Proto_MSG_BATTLE_EXIT()
	{
		isConfirm = true;
	}

	public Proto_MSG_BATTLE_EXIT(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1719;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_SKILL : ProtoDataClass
{
	public int skill_id ;
	public int state ;
	/// <summary>
	/// dir, px and py each use two bytes and accept 0..65535, while state uses one byte.
	/// </summary>
	public int dir ;
	public int px ;
	public int py ;

	public Proto_MSG_BATTLE_SKILL()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_SKILL(int skill_id, int state, int dir, int px, int py)
	{
		isConfirm = true;
		this.skill_id = skill_id;
		this.state = state;
		this.dir = dir;
		this.px = px;
		this.py = py;
	}


	public Proto_MSG_BATTLE_SKILL(System.IO.BinaryReader br):base(br)
	{
		// Read order is skill_id, state, dir, px, py, giving 2+1+2+2+2 = 9 bytes; writeBytes emits
		// them in the same order.
		this.skill_id =(int) ProtoStreamUtil.readUInt16Reverse(br);
		this.state =(int) br.ReadByte();
		this.dir =(int) ProtoStreamUtil.readUInt16Reverse(br);
		this.px =(int) ProtoStreamUtil.readUInt16Reverse(br);
		this.py =(int) ProtoStreamUtil.readUInt16Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1721;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.skill_id),bw);
		bw.writeByte(System.Convert.ToByte(this.state));
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.dir),bw);
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.px),bw);
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.py),bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("skill_id:");
		build.Append(skill_id);
		build.Append(",");
		build.Append("state:");
		build.Append(state);
		build.Append(",");
		build.Append("dir:");
		build.Append(dir);
		build.Append(",");
		build.Append("px:");
		build.Append(px);
		build.Append(",");
		build.Append("py:");
		build.Append(py);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// Like the move message, both field-setting constructors set isConfirm to false.
/// </summary>
public class Proto_MSG_BATTLE_SHOOT_STATE : ProtoDataClass
{
	public int index ;
	public int state ;
	public int dir ;

	public Proto_MSG_BATTLE_SHOOT_STATE()
	{
		isConfirm = false;
	}
	public Proto_MSG_BATTLE_SHOOT_STATE(int index, int state, int dir)
	{
		isConfirm = false;
		this.index = index;
		this.state = state;
		this.dir = dir;
	}


	public Proto_MSG_BATTLE_SHOOT_STATE(System.IO.BinaryReader br):base(br)
	{
		// Layout is index (2 bytes), state (1), dir (2), 5 bytes in total.
		this.index =(int) ProtoStreamUtil.readUInt16Reverse(br);
		this.state =(int) br.ReadByte();
		this.dir =(int) ProtoStreamUtil.readUInt16Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1727;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.index),bw);
		bw.writeByte(System.Convert.ToByte(this.state));
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.dir),bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("index:");
		build.Append(index);
		build.Append(",");
		build.Append("state:");
		build.Append(state);
		build.Append(",");
		build.Append("dir:");
		build.Append(dir);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty.
/// </summary>
public class Proto_MSG_BATTLE_TO_RELIVE : ProtoDataClass
{

	public Proto_MSG_BATTLE_TO_RELIVE()
	{
		isConfirm = true;
	}

	public Proto_MSG_BATTLE_TO_RELIVE(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1742;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_EMOTION : ProtoDataClass
{
	/// <summary>
	/// One byte on the wire, so 0..255.
	/// </summary>
	public int emotion_id ;

	public Proto_MSG_BATTLE_EMOTION()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_EMOTION(int emotion_id)
	{
		isConfirm = true;
		this.emotion_id = emotion_id;
	}


	public Proto_MSG_BATTLE_EMOTION(System.IO.BinaryReader br):base(br)
	{
		this.emotion_id =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 1751;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.emotion_id));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("emotion_id:");
		build.Append(emotion_id);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_CHANGE_GUN : ProtoDataClass
{
	/// <summary>
	/// Two bytes on the wire, so 0..65535.
	/// </summary>
	public int gun_id ;

	public Proto_MSG_BATTLE_CHANGE_GUN()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_CHANGE_GUN(int gun_id)
	{
		isConfirm = true;
		this.gun_id = gun_id;
	}


	public Proto_MSG_BATTLE_CHANGE_GUN(System.IO.BinaryReader br):base(br)
	{
		this.gun_id =(int) ProtoStreamUtil.readUInt16Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1773;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.gun_id),bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("gun_id:");
		build.Append(gun_id);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_SEND_TEAM_SIGNAL : ProtoDataClass
{
	/// <summary>
	/// One byte on the wire, so 0..255.
	/// </summary>
	public int signal_id ;

	public Proto_MSG_BATTLE_SEND_TEAM_SIGNAL()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_SEND_TEAM_SIGNAL(int signal_id)
	{
		isConfirm = true;
		this.signal_id = signal_id;
	}


	public Proto_MSG_BATTLE_SEND_TEAM_SIGNAL(System.IO.BinaryReader br):base(br)
	{
		this.signal_id =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 1783;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.signal_id));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("signal_id:");
		build.Append(signal_id);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty.
/// </summary>
public class Proto_MSG_BATTLE_REQUEST_TALK : ProtoDataClass
{

	public Proto_MSG_BATTLE_REQUEST_TALK()
	{
		isConfirm = true;
	}

	public Proto_MSG_BATTLE_REQUEST_TALK(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1790;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_PROMOTE : ProtoDataClass
{
	/// <summary>
	/// Two bytes on the wire, so 0..65535.
	/// </summary>
	public int promote_id ;

	public Proto_MSG_BATTLE_PROMOTE()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_PROMOTE(int promote_id)
	{
		isConfirm = true;
		this.promote_id = promote_id;
	}


	public Proto_MSG_BATTLE_PROMOTE(System.IO.BinaryReader br):base(br)
	{
		this.promote_id =(int) ProtoStreamUtil.readUInt16Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1795;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.promote_id),bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("promote_id:");
		build.Append(promote_id);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_BATTLE_FINISH_GUIDE_STEP : ProtoDataClass
{
	/// <summary>
	/// Two bytes on the wire, so 0..65535.
	/// </summary>
	public int step_id ;

	public Proto_MSG_BATTLE_FINISH_GUIDE_STEP()
	{
		isConfirm = true;
	}
	public Proto_MSG_BATTLE_FINISH_GUIDE_STEP(int step_id)
	{
		isConfirm = true;
		this.step_id = step_id;
	}


	public Proto_MSG_BATTLE_FINISH_GUIDE_STEP(System.IO.BinaryReader br):base(br)
	{
		this.step_id =(int) ProtoStreamUtil.readUInt16Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1797;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(this.step_id),bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("step_id:");
		build.Append(step_id);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty.
/// </summary>
public class Proto_MSG_PVP_JOIN : ProtoDataClass
{

	public Proto_MSG_PVP_JOIN()
	{
		isConfirm = true;
	}

	public Proto_MSG_PVP_JOIN(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1801;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty.
/// </summary>
public class Proto_MSG_PVP_CANCEL : ProtoDataClass
{

	public Proto_MSG_PVP_CANCEL()
	{
		isConfirm = true;
	}

	public Proto_MSG_PVP_CANCEL(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1804;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_PVP_WATCH_INFO : ProtoDataClass
{
	/// <summary>
	/// Encoded in one byte, unlike the two-byte index in Proto_MSG_BATTLE_PLAYER_MOVE, so here it
	/// is limited to 0..255.
	/// </summary>
	public int index ;

	public Proto_MSG_PVP_WATCH_INFO()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_WATCH_INFO(int index)
	{
		isConfirm = true;
		this.index = index;
	}


	public Proto_MSG_PVP_WATCH_INFO(System.IO.BinaryReader br):base(br)
	{
		this.index =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 1812;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.index));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("index:");
		build.Append(index);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_PVP_WATCH_ENTER : ProtoDataClass
{
	/// <summary>
	/// Four bytes via the Reverse helpers, covering the full uint range.
	/// </summary>
	public uint uid ;

	public Proto_MSG_PVP_WATCH_ENTER()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_WATCH_ENTER(uint uid)
	{
		isConfirm = true;
		this.uid = uid;
	}


	public Proto_MSG_PVP_WATCH_ENTER(System.IO.BinaryReader br):base(br)
	{
		this.uid =(uint) ProtoStreamUtil.readUInt32Reverse(br);
	}
	public override uint getProtoID ()
	{
		return 1816;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		ProtoStreamUtil.writeUInt32Reverse(this.uid,bw);


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("uid:");
		build.Append(uid);
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty.
/// </summary>
public class Proto_MSG_PVP_WATCH_JOIN_BATTLE : ProtoDataClass
{

	public Proto_MSG_PVP_WATCH_JOIN_BATTLE()
	{
		isConfirm = true;
	}

	public Proto_MSG_PVP_WATCH_JOIN_BATTLE(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1818;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// No fields; the body is empty.
/// </summary>
public class Proto_MSG_PVP_WATCH_EXIT : ProtoDataClass
{

	public Proto_MSG_PVP_WATCH_EXIT()
	{
		isConfirm = true;
	}

	public Proto_MSG_PVP_WATCH_EXIT(System.IO.BinaryReader br):base(br)
	{

	}
	public override uint getProtoID ()
	{
		return 1820;
	}
	public override void writeBytes (MyBinaryArr bw)
	{


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_PVP_WATCH_SEND_MSG : ProtoDataClass
{
	/// <summary>
	/// Sent as UTF-8 with a one-byte length prefix that counts bytes, not characters, so the
	/// encoded text can be at most 255 bytes; "héllo" is 5 characters but 6 bytes.
	/// </summary>
	public string msg ;

	public Proto_MSG_PVP_WATCH_SEND_MSG()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_WATCH_SEND_MSG(string msg)
	{
		isConfirm = true;
		this.msg = msg;
	}


	public Proto_MSG_PVP_WATCH_SEND_MSG(System.IO.BinaryReader br):base(br)
	{
		// Reads the length byte, then exactly that many bytes, and decodes them as UTF-8; a length
		// of 0 yields an empty string.
		this.msg =(string) System.Text.Encoding.UTF8.GetString(br.ReadBytes((int)br.ReadByte()));
	}
	public override uint getProtoID ()
	{
		return 1822;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		// A null msg makes Encoding.GetBytes throw ArgumentNullException; an empty string writes
		// only the length byte 0.
		byte[] msg_block= System.Text.Encoding.UTF8.GetBytes(this.msg);
		// Text longer than 255 UTF-8 bytes makes Convert.ToByte throw here, before any byte of
		// this message body reaches bw.
		bw.writeByte(System.Convert.ToByte(msg_block.Length));
		bw.writeDatas(msg_block);

	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("msg:");
		build.Append(msg);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_PVP_NOR_SEL_TANK : ProtoDataClass
{
	public int tank_id ;
	public int type ;

	public Proto_MSG_PVP_NOR_SEL_TANK()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_NOR_SEL_TANK(int tank_id, int type)
	{
		isConfirm = true;
		this.tank_id = tank_id;
		this.type = type;
	}


	public Proto_MSG_PVP_NOR_SEL_TANK(System.IO.BinaryReader br):base(br)
	{
		// tank_id then type, one byte each, matching the order in writeBytes.
		this.tank_id =(int) br.ReadByte();
		this.type =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 1826;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.tank_id));
		bw.writeByte(System.Convert.ToByte(this.type));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("tank_id:");
		build.Append(tank_id);
		build.Append(",");
		build.Append("type:");
		build.Append(type);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_PVP_SET_TANK_STATE : ProtoDataClass
{
	/// <summary>
	/// One byte on the wire, so 0..255.
	/// </summary>
	public int state ;

	public Proto_MSG_PVP_SET_TANK_STATE()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_SET_TANK_STATE(int state)
	{
		isConfirm = true;
		this.state = state;
	}


	public Proto_MSG_PVP_SET_TANK_STATE(System.IO.BinaryReader br):base(br)
	{
		this.state =(int) br.ReadByte();
	}
	public override uint getProtoID ()
	{
		return 1829;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		bw.writeByte(System.Convert.ToByte(this.state));


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("state:");
		build.Append(state);
		build.Append("}");
		return build.ToString();
	}
}
public class Proto_MSG_PVP_AI_TANK_LIST : ProtoDataClass
{
	/// <summary>
	/// Holds the entries themselves; their number goes on the wire as a one-byte prefix, so 0..255
	/// entries, and the array must not be null when writing or printing.
	/// </summary>
	public Proto_MSG_PVP_AI_TANK_LIST_count[] count;

	public Proto_MSG_PVP_AI_TANK_LIST()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_AI_TANK_LIST(Proto_MSG_PVP_AI_TANK_LIST_count[] count)
	{
		isConfirm = true;
		this.count = count;
	}


	public Proto_MSG_PVP_AI_TANK_LIST(System.IO.BinaryReader br):base(br)
	{
		// The count comes first; each entry then reads its variable-length name and two bytes from
		// the same reader, so entries can only be decoded in sequence.
		int count_len = br.ReadByte();
		this.count = new Proto_MSG_PVP_AI_TANK_LIST_count[count_len];
		for(int i = 0; i < count_len; i++)
		{
			this.count[i] =  new Proto_MSG_PVP_AI_TANK_LIST_count(br) ;
		}
	}
	public override uint getProtoID ()
	{
		return 1830;
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		// 256 or more entries make Convert.ToByte throw before any entry is written.
		bw.writeByte(System.Convert.ToByte(this.count.Length));
		for(int i = 0; i < this.count.Length; i++)
		{
			this.count[i].writeBytes(bw);
		}


	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("count:");
		build.Append("[len:"+count.Length+",");
		for(int i = 0; i < count.Length; i++)
		{
		    if(i != 0)
		    {
		        build.Append(",");
		    }
		    build.Append(count[i].ToString());
		}
		build.Append("]");
		build.Append("}");
		return build.ToString();
	}
}
/// <summary>
/// Element type held in Proto_MSG_PVP_AI_TANK_LIST.count; it does not override getProtoID and is
/// encoded by the parent's writeBytes loop.
/// </summary>
public class Proto_MSG_PVP_AI_TANK_LIST_count : ProtoDataClass
{
	/// <summary>
	/// Uses a two-byte length prefix, unlike msg in Proto_MSG_PVP_WATCH_SEND_MSG, so up to 65535
	/// UTF-8 bytes fit.
	/// </summary>
	public string name ;
	/// <summary>
	/// A bool stored as one byte: written as 1 or 0, and on read any nonzero byte becomes true, so
	/// a received 2 decodes to true and is written back as 1.
	/// </summary>
	public bool tank_id ;
	public int size ;

	public Proto_MSG_PVP_AI_TANK_LIST_count()
	{
		isConfirm = true;
	}
	public Proto_MSG_PVP_AI_TANK_LIST_count(string name, bool tank_id, int size)
	{
		isConfirm = true;
		this.name = name;
		this.tank_id = tank_id;
		this.size = size;
	}


	public Proto_MSG_PVP_AI_TANK_LIST_count(System.IO.BinaryReader br):base(br)
	{
		// Order is name length, name bytes, tank_id, size; an entry whose name encodes to 3 bytes
		// takes 2+3+1+1 = 7 bytes.
		this.name =(string) System.Text.Encoding.UTF8.GetString(br.ReadBytes((int)ProtoStreamUtil.readUInt16Reverse(br)));
		this.tank_id =(bool)(br.ReadByte()!=0);
		this.size =(int) br.ReadByte();
	}
	public override void writeBytes (MyBinaryArr bw)
	{
		byte[] name_block= System.Text.Encoding.UTF8.GetBytes(this.name);
		// Convert.ToUInt16 throws for a name over 65535 bytes, before anything of this entry is
		// written.
		ProtoStreamUtil.writeUInt16Reverse(System.Convert.ToUInt16(name_block.Length),bw);
		bw.writeDatas(name_block);
		bw.writeByte(System.Convert.ToByte((this.tank_id?1:0)));
		bw.writeByte(System.Convert.ToByte(this.size));

	}
	public override string ToString()
	{
		System.Text.StringBuilder build = new System.Text.StringBuilder();
		build.Append("{");
		build.Append("name:");
		build.Append(name);
		build.Append(",");
		build.Append("tank_id:");
		// Appending a bool prints True or False, so an entry shows as tank_id:True rather than 1.
		build.Append(tank_id);
		build.Append(",");
		build.Append("size:");
		build.Append(size);
		build.Append("}");
		return build.ToString();
	}
}
