// Stand-in for the xLua sample's MyStruct (XLuaTest): not the sample's code; the struct type that
// src/XLuaTest/CustomValueTypeParam.cs names.
namespace XLuaTest
{
    public struct MyStruct
    {
    }
}
