// Stand-in for the xLua hotfix sample's StructTest: not the sample's code; the struct type that
// src/XLua/HotfixDelegate5.cs and HotfixDelegate6.cs name.
namespace XLua
{
    public struct StructTest
    {
    }
}
