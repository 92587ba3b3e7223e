using UnityEngine;

/// <summary>
/// 日志: a message, formatted with its arguments when it has any.
/// </summary>
public static class Logger
{
    public static void Log(string message, params object[] args)
    {
        Debug.Log(Format(message, args));
    }

    public static void LogError(string message, params object[] args)
    {
        Debug.LogError(Format(message, args));
    }

    public static void LogAssert(bool condition, string message)
    {
        if (!condition)
        {
            Debug.LogError(message);
        }
    }

    private static string Format(string message, object[] args)
    {
        return args == null || args.Length == 0 ? message : string.Format(message, args);
    }
}
