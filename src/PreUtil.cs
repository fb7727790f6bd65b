/*
 * Compares two Type values for equality, treating two nulls as equal and a single null as unequal.
 */
using System;

public class PreUtil
{

    public static bool comparType(Type t1, Type t2)
    {
        if(t1 == null && t2 == null)
        {
            return true;
        }

        if(t1 == null || t2 == null)
        {
            return false;
        }

        return t1.Equals(t2);
    }

}
