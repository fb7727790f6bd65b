/*
 * Extension methods that each forward to the Type property of the same name, so callers can write
 * type.IsEnum() and similar in method-call form. Every method returns exactly what the property
 * returns.
 */
using System;
using System.Reflection;

namespace XLua
{ 
    public static class TypeExtensions
    {
        public static bool IsValueType(this Type type)
        {
            return type.IsValueType;
        }

        public static bool IsEnum(this Type type)
        {
            return type.IsEnum;
        }

        public static bool IsPrimitive(this Type type)
        {
            return type.IsPrimitive;
        }

        public static bool IsAbstract(this Type type)
        {
            return type.IsAbstract;
        }

        public static bool IsSealed(this Type type)
        {
            return type.IsSealed;
        }

        public static bool IsInterface(this Type type)
        {
            return type.IsInterface;
        }

        public static bool IsClass(this Type type)
        {
            return type.IsClass;
        }

        /// <summary>
        /// Returns null for System.Object and for interface types.
        /// </summary>
        public static Type BaseType(this Type type)
        {
            return type.BaseType;
        }

        public static bool IsGenericType(this Type type)
        {
            return type.IsGenericType;
        }

        /// <summary>
        /// True only for open definitions such as List&lt;&gt;; a constructed List&lt;int&gt; gives
        /// false here, while IsGenericType is true for both.
        /// </summary>
        public static bool IsGenericTypeDefinition(this Type type)
        {
            return type.IsGenericTypeDefinition;
        }
    }
}
