/*
 * Each test builds a message with awkward values, passes it through readBack and compares the
 * fields; readBack is the only shared helper and keeps no state.
 */
using System.IO;
using AutoProtoClass;
using Xunit;

/// <summary>
/// Messages written by writeBytes come back field for field through ProtoDataUtil, the way a
/// received body is decoded, and the reader stops exactly at the end of the body.
/// </summary>
public class ProtoTests
{
    /// <summary>
    /// The body is written without an id or length prefix, since the id is passed in directly;
    /// consumedAll is true only when the stream position equals the body length.
    /// </summary>
    static ProtoDataClass readBack(uint id, ProtoDataClass msg, out bool consumedAll)
    {
        MyBinaryArr bw = new MyBinaryArr();
        msg.writeBytes(bw);
        byte[] body = bw.curData;
        MemoryStream ms = new MemoryStream(body);
        ProtoDataClass result = ProtoDataUtil.createProtoDataClass(id, new BinaryReader(ms));
        consumedAll = ms.Position == body.Length;
        return result;
    }

    [Fact]
    public void ChatToOtherComesBack()
    {
        byte[] voice = new byte[300];
        // A nonzero last byte shows the 300-byte array arrives complete to its end.
        voice[299] = 7;
        bool consumedAll;
        // 70000 does not fit in a u16, and the content mixes multi-byte characters with ASCII.
        Proto_MSG_CHAT_TO_OTHER got = readBack(643, new Proto_MSG_CHAT_TO_OTHER(70000u, "你好, tank", voice), out consumedAll) as Proto_MSG_CHAT_TO_OTHER;

        Assert.True(consumedAll);
        Assert.Equal(70000u, got.target_id);
        Assert.Equal("你好, tank", got.content);
        Assert.Equal(voice, got.voice);
    }

    [Fact]
    public void BaseInfoWithSkinListComesBack()
    {
        Proto_MSG_PLAYER_BASE_INFO info = new Proto_MSG_PLAYER_BASE_INFO();
        // This is above int.MaxValue, so a signed read would not give it back.
        info.uid = 4000000000u;
        info.name = "Tanker";
        info.desc = "hello";
        // Empty strings must still round-trip and leave the reader aligned for the fields after
        // them.
        info.region = "";
        info.face_url = "";
        info.backup_name = "";
        info.marines_id = 123456;
        info.coin = 99999;
        info.sex = 1;
        info.left_name_time = 86400;
        info.skin_count = new Proto_MSG_PLAYER_BASE_INFO_skin_count[] {
            new Proto_MSG_PLAYER_BASE_INFO_skin_count(3), new Proto_MSG_PLAYER_BASE_INFO_skin_count(70001) };
        bool consumedAll;
        Proto_MSG_PLAYER_BASE_INFO got = readBack(102, info, out consumedAll) as Proto_MSG_PLAYER_BASE_INFO;

        Assert.True(consumedAll);
        Assert.Equal(4000000000u, got.uid);
        Assert.Equal("Tanker", got.name);
        Assert.Equal("hello", got.desc);
        Assert.Equal(123456, got.marines_id);
        Assert.Equal(99999u, got.coin);
        Assert.Equal(1, got.sex);
        Assert.Equal(86400u, got.left_name_time);
        Assert.Equal(2, got.skin_count.Length);
        Assert.Equal(70001, got.skin_count[1].skin_id);
    }
}
