using System.IO;

/// <summary>
/// Base of every network message. A message writes its own fields in writeBytes and reads them back
/// in its (BinaryReader) constructor; element classes of arrays derive from it too and keep the
/// default getProtoID.
/// </summary>
public class ProtoDataClass
{
    /// <summary>
    /// true: sent reliably (resent until acknowledged); false: sent once.
    /// </summary>
    public bool isConfirm;

    public ProtoDataClass()
    {
    }

    /// <summary>
    /// Reads nothing: the fields are read by the derived constructor that calls it.
    /// </summary>
    public ProtoDataClass(BinaryReader br)
    {
    }

    public virtual uint getProtoID()
    {
        return 0;
    }

    public virtual void writeBytes(MyBinaryArr bw)
    {
    }
}
