// Stand-in for the maker's in-house framework (the J types): singleton holder and logger.
using UnityEngine;

public class JSingleton<T> where T : new()
{
    static T _instance;

    public static T Instance => _instance == null ? (_instance = new T()) : _instance;
}

public enum eLogColor
{
    RED,
    BLUE,
    YELLOW
}

public static class JLogger
{
    public static void Write(string message) => Debug.Log(message);

    public static void ColorWrite(eLogColor color, string message) => Debug.Log(message);
}
