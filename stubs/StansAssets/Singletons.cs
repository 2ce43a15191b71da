// Stand-in for Stan's Assets' singletons SA_Singleton<T> (Android Native) and ISN_Singleton<T> (iOS Native):
// the one instance of a plugin manager, made on first use. The plugin keeps it on a DontDestroyOnLoad object,
// so it lives as long as the program; here it is a plain object that does the same, dropped with a fresh world.
using System;
using System.Collections.Generic;

public abstract class SA_Singleton<T> where T : class, new()
{
    static T one;

    static SA_Singleton() { UnityEngine.Engine.Reset += () => { one = null; }; }

    public static T Instance
    {
        get
        {
            if (one == null) { one = new T(); }
            return one;
        }
    }

    public static T instance { get { return Instance; } }
}

public abstract class ISN_Singleton<T> where T : class, new()
{
    static T one;

    static ISN_Singleton() { UnityEngine.Engine.Reset += () => { one = null; }; }

    public static T Instance
    {
        get
        {
            if (one == null) { one = new T(); }
            return one;
        }
    }

    public static T instance { get { return Instance; } }
}
