using UnityEngine;

/// <summary>The studio's log helper: an error line through the engine's log.</summary>
public static class Trace
{
    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
