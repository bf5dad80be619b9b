using System;
using System.Diagnostics;
using Object = UnityEngine.Object;

/// <summary>
/// A set of utility methods used for asserting things to be true.
/// </summary>
[DebuggerStepThrough]
public static class AssertUtils
{
    /// <summary>
    /// Asserts if two floating point values are equal.
    /// </summary>
    /// <param name="expected">The value that is expected.</param>
    /// <param name="actual">The value that actually occurred.</param>
    /// <param name="format">The message format.</param>
    /// <param name="args">The format arguments.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void AreApproximatelyEqualFormat(float expected, float actual, string format, params object[] args)
    {
    }

    /// <summary>
    /// Asserts if two floating point values are equal.
    /// </summary>
    /// <param name="expected">The expected.</param>
    /// <param name="actual">The actual.</param>
    /// <param name="tolerance">The tolerance.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void AreApproximatelyEqualFormat(float expected, float actual, float tolerance, string format, params object[] args)
    {
    }

    /// <summary>
    /// Asserts if two values are equal.
    /// </summary>
    /// <typeparam name="T">The type of object</typeparam>
    /// <param name="expected">The value that is expected.</param>
    /// <param name="actual">The value that actually occurred.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void AreEqualFormat<T>(T expected, T actual, string format, params object[] args)
    {
    }

    /// <summary>
    /// Asserts if two floating point values are safely not approximately equal.
    /// </summary>
    /// <param name="expected">The expected.</param>
    /// <param name="actual">The actual.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void AreNotApproximatelyEqualFormat(float expected, float actual, string format, params object[] args)
    {
    }

    /// <summary>
    /// Asserts if two floating point values are safely not approximately equal.
    /// </summary>
    /// <param name="expected">The expected.</param>
    /// <param name="actual">The actual.</param>
    /// <param name="tolerance">The tolerance.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void AreNotApproximatelyEqualFormat(float expected, float actual, float tolerance, string format, params object[] args)
    {
    }

    /// <summary>
    /// Asserts if two values are not equal.
    /// </summary>
    /// <typeparam name="T">The type of object</typeparam>
    /// <param name="expected">The value that is expected.</param>
    /// <param name="actual">The value that actually occurred.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void AreNotEqualFormat<T>(T expected, T actual, string format, params object[] args)
    {
    }
    
    /// <summary>
    /// Asserts if the condition is false.
    /// </summary>
    /// <param name="condition">The condition to assert</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void IsFalseFormat(bool condition, string format, params object[] args)
    {
    }

    /// <summary>
    /// Asserts if the value is not null.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    /// <typeparam name="T">A reference type</typeparam>
    [Conditional("UNITY_ASSERTIONS")]
    public static void IsNotNullFormat<T>(T value, string format, params object[] args)
        where T : class
    {
    }

    /// <summary>
    /// Asserts if the value is null.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    /// <typeparam name="T">A reference type</typeparam>
    [Conditional("UNITY_ASSERTIONS")]
    public static void IsNullFormat<T>(T value, string format, params object[] args)
        where T : class
    {
    }

    /// <summary>
    /// Asserts that the condition is true.
    /// </summary>
    /// <param name="condition">The condition to assert</param>
    /// <param name="format">The message format which will be included in the error output.</param>
    /// <param name="args">The format argumetns.</param>
    [Conditional("UNITY_ASSERTIONS")]
    public static void IsTrueFormat(bool condition, string format, params object[] args)
    {
    }
}
