/*
 * Tutorial types exposed to Lua through xLua's LuaCallCSharp attribute. BaseClass offers a static
 * field and function plus an instance property and method. The extension methods log and return
 * data from DrivenClass and BaseClass objects, and wrap one generic call.
 */
using UnityEngine;
using XLua;

namespace Tutorial
{
	[LuaCallCSharp(GenFlag.No)]
    public class BaseClass
    {
        /// <summary>
        /// Static and shared by all instances; BSFunc prints its current value.
        /// </summary>
        public static int BSF = 1;

        public int BMF { get; set; }

        public BaseClass()
        {

        }

        public static void BSFunc()
        {
            Debug.Log("Driven Static Func, BSF = " + BSF);
        }

        public void BMFunc()
        {
            Debug.Log("Driven Member Func, BMF = " + BMF);
        }
    }

	[LuaCallCSharp(GenFlag.No)]
    public static class DrivenClassExtensions
    {
        public static int GetSomeData(this DrivenClass obj)
        {
            Debug.Log("GetSomeData ret = " + obj.DMF);
            return obj.DMF;
        }

        public static int GetSomeBaseData(this BaseClass obj)
        {
            Debug.Log("GetSomeBaseData ret = " + obj.BMF);
            return obj.BMF;
        }

		/// <summary>
		/// Fixes string as the type argument, so the generic method can be reached through a plain
		/// non-generic call.
		/// </summary>
		public static void GenericMethodOfString(this DrivenClass obj)
		{
			obj.GenericMethod<string>();
		}
    }
}
