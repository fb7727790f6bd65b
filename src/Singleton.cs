/*
 * Gives lazy shared access to one T per closed type, created with new T() on first request.
 */
using UnityEngine;


public class Singleton <T>  where T : new (){
    private static T instance =  default(T);
    public static T getInstance()
    {
        if (instance != null)
            return instance;
        instance = new T();
        return instance;        
    }
}
