// Stand-in for the xLua tutorial's DrivenClass (Tutorial): not the tutorial's code; the members that
// src/Tutorial/Driven.cs calls.
using System;

namespace Tutorial
{
    public class DrivenClass
    {
        public int DMF { get; set; }

        public void GenericMethod<T>()
        {
            Console.WriteLine("GenericMethod<" + typeof(T) + ">");
        }
    }
}
