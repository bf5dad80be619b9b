using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

// The studio's own library. Its extension methods are called from files with and without
// `using ozlib;`, so they live in the global namespace; the namespace itself is kept for those imports.
namespace ozlib { }

/// <summary>
/// ozlib extension methods: RectTransform access and size helpers, GetOrAddComponent, index checks,
/// enum parsing from text, a one-call error log of an object (null included) and digits appended to a StringBuilder.
/// </summary>
public static class OzlibExtensions
{
    /// <summary>The RectTransform of a component's object (null when it has a plain Transform).
    /// Graphic has a rectTransform property, which hides this method on Graphic types.</summary>
    public static RectTransform rectTransform(this Component component)
    {
        if (component == null) return null;
        return component.transform as RectTransform;
    }

    public static float GetWidth(this RectTransform rt) { return rt.rect.width; }
    public static float GetHeight(this RectTransform rt) { return rt.rect.height; }
    public static void SetWidth(this RectTransform rt, float width) { rt.sizeDelta = new Vector2(width, rt.sizeDelta.y); }
    public static void SetHeight(this RectTransform rt, float height) { rt.sizeDelta = new Vector2(rt.sizeDelta.x, height); }

    /// <summary>Places the rect so that its pivot sits at the given local position.</summary>
    public static void SetPositionOfPivot(this RectTransform rt, Vector2 position)
    {
        rt.localPosition = new Vector3(position.x, position.y, rt.localPosition.z);
    }

    public static T GetOrAddComponent<T>(this Component component) where T : Component
    {
        return component.gameObject.GetOrAddComponent<T>();
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T found = go.GetComponent<T>();
        return found != null ? found : go.AddComponent<T>();
    }

    public static bool IsValidIndex<T>(this IList<T> list, int index)
    {
        return list != null && index >= 0 && index < list.Count;
    }

    /// <summary>Parses an enum member by name (case-sensitive); throws on an unknown or null name.</summary>
    public static T ConvertStringToEnum<T>(this string value)
    {
        return (T)Enum.Parse(typeof(T), value);
    }

    /// <summary>Logs the object (or "null") with the calling member and file as an error.</summary>
    public static void LogError(this object obj, [CallerMemberName] string member = "", [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
    {
        Debug.LogError(string.Format("{0} ({1}:{2} {3})", obj == null ? "null" : obj.ToString(), System.IO.Path.GetFileName(file), line, member));
    }

    /// <summary>Appends the decimal digits of a number, as Append(int) would, without a string.</summary>
    public static System.Text.StringBuilder Digits(this System.Text.StringBuilder sb, int number)
    {
        if (number < 0) { sb.Append('-'); number = -number; }
        int start = sb.Length;
        do { sb.Insert(start, (char)('0' + number % 10)); number /= 10; } while (number > 0);
        return sb;
    }
}
