// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile: the one player it
// serves, read from a JSON file at its start (field names as below). The requests read and change this
// in-memory copy; the file itself is not written back.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

public partial class PlayerFile
{
    public class GuideStep
    {
        public int step;
        public uint time;
    }

    public class Skin
    {
        public int id;
        public int use;
        public uint endTime;
    }

    public class Equip
    {
        public int equipId;
        public int pos;
        public int lv;
        public int exp;
    }

    public class Achievement
    {
        public int id;
        public int state;
        public int process;
    }

    /// <summary>
    /// Days of the month signed in, this month and the one before; acc is the bit mask of the
    /// accumulated-day rewards taken.
    /// </summary>
    public class SignIn
    {
        public List<int> days = new List<int>();
        public List<int> lastMonthDays = new List<int>();
        public int acc;
    }

    public class Mail
    {
        public int id;
        public string sender = string.Empty;
        public string title = string.Empty;
        public string content = string.Empty;
        public uint time;
        public bool read;
    }

    public class FriendApply
    {
        public uint uid;
        public string name = string.Empty;
        public string face = string.Empty;
        public int lv;
    }

    public class BoxItem
    {
        public int id;
        public int num;
    }

    /// <summary>
    /// A box in research slot index (1 to 4); finishTime in unix seconds.
    /// </summary>
    public class ResearchBox
    {
        public int index;
        public int id;
        public uint finishTime;
        public bool researching;
    }

    public class Boxes
    {
        public List<BoxItem> items = new List<BoxItem>();
        public List<ResearchBox> research = new List<ResearchBox>();
        public int timeBoxCount;
        public uint timeBoxNextTime;
        public int starBoxCount;
        public uint starBoxNextTime;
        public int star;
        public int needStar;
    }

    public uint uid = 1;
    /// <summary>
    /// Empty: the player has no role name yet, and the server asks for one (NEED_NAME).
    /// </summary>
    public string name = string.Empty;
    public int sex;
    public string desc = string.Empty;
    public string region = string.Empty;
    public int lv = 1;
    public uint coin;
    public uint diamond;
    public int type;
    public int face;
    public string faceUrl = string.Empty;
    public int roleId = 1;
    public uint pictureId;
    public uint dan;
    public uint score;
    public int marinesId;
    public int like;
    public int liked;
    public int follow;
    public int fans;
    /// <summary>
    /// The web config query string (for example "sharebtn=0"), pushed after the login.
    /// </summary>
    public string webConfig = string.Empty;
    /// <summary>
    /// Unix seconds the account is banned until (0: not banned); a login before then is refused (21).
    /// </summary>
    public uint banEnd;
    /// <summary>
    /// The server is closed: a login is refused (22) with reopenTime, unix seconds (0: not known).
    /// </summary>
    public bool closed;
    public uint reopenTime;
    /// <summary>
    /// The last refusal the login was answered with, and the sender it was told to.
    /// </summary>
    [JsonIgnore]
    public string refusalTold;
    public List<GuideStep> guide = new List<GuideStep>();
    public List<Skin> skins = new List<Skin>();
    public List<Equip> equips = new List<Equip>();
    public List<int> tankUnlocks = new List<int>();
    public uint achivePoint;
    public List<Achievement> achievements = new List<Achievement>();
    public SignIn signIn = new SignIn();
    public List<Mail> mails = new List<Mail>();
    public List<FriendApply> friendApplies = new List<FriendApply>();
    public List<uint> shielded = new List<uint>();
    public Boxes box = new Boxes();

    public static PlayerFile load(string path)
    {
        JsonSerializerOptions options = new JsonSerializerOptions();
        options.IncludeFields = true;
        options.ReadCommentHandling = JsonCommentHandling.Skip;
        options.AllowTrailingCommas = true;
        return JsonSerializer.Deserialize<PlayerFile>(File.ReadAllText(path), options);
    }

    /// <summary>
    /// The server list (sID, sName, state, apkversion: the app version an entry needs); empty:
    /// the settings' one server.
    /// </summary>
    public List<SvrData> servers = new List<SvrData>();
}
