// Stand-in for the xLua runtime (XLua): not xLua; the attributes the code puts on its types and lists.
// They mark what xLua's code generation would bind; the stand-in binds through NLua's reflection,
// so nothing reads them.
using System;

namespace XLua
{
    public enum HotfixFlag
    {
        Stateless,
    }

    public enum GenFlag
    {
        No,
        GCOptimize,
    }

    public class HotfixAttribute : Attribute
    {
        public HotfixFlag Flag;

        public HotfixAttribute(HotfixFlag flag = 0)
        {
            Flag = flag;
        }
    }

    public class HotfixDelegateAttribute : Attribute
    {
    }

    public class CSharpCallLuaAttribute : Attribute
    {
    }

    public class LuaCallCSharpAttribute : Attribute
    {
        public GenFlag Flag;

        public LuaCallCSharpAttribute()
        {
        }

        public LuaCallCSharpAttribute(GenFlag flag)
        {
            Flag = flag;
        }
    }

    public class BlackListAttribute : Attribute
    {
    }
}
