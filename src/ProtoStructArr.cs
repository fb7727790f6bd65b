using System.Collections.Generic;
using System.IO;

/// <summary>
/// Field layouts of the messages read and sent as named values (DynamicObj, sendProtoParams), by
/// message id, from the protostruct table.
/// </summary>
public class ProtoStructArr
{
	/// <summary>
	/// A row of the table is one message: its id and name, with its fields in order in sub. A field
	/// has a name and a type name (int, uint, float, string, ...); a list of records has the
	/// fields of one record in sub.
	/// </summary>
	[System.Reflection.ObfuscationAttribute(Exclude = true)]
	public class PPA
	{
		public uint id;
		public string name;
		public string type;
		public PPA[] sub;
	}

	public static Dictionary<uint, PPA[]> _protoArr = new Dictionary<uint, PPA[]>();

	/// <summary>
	/// The table is a PPA[] written by DataUtil.writeObjFromType, like the config tables. A later
	/// row of the same id replaces the earlier one.
	/// </summary>
	public static void initProtoArrFromData(byte[] data)
	{
		PPA[] rows = DataUtil.readObjFromType(typeof(PPA[]), new BinaryReader(new MemoryStream(data))) as PPA[];
		Dictionary<uint, PPA[]> protoArr = new Dictionary<uint, PPA[]>();
		for (int i = 0; i < rows.Length; i++) {
			protoArr[rows[i].id] = rows[i].sub != null ? rows[i].sub : new PPA[0];
		}
		_protoArr = protoArr;
	}
}
