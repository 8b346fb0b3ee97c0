/*
 * Generic wrappers over System.Enum's static methods that take the enum type from T instead of a
 * Type argument. T is unconstrained, so a non-enum T compiles but the reflective calls throw
 * ArgumentException at run time.
 */
using System;
using System.Collections.Generic;
 
public static class Enum<T>
{
    /// <summary>
    /// 指定された列挙型の定数である名前付き値の配列を返します。
    /// </summary>
    public static string[] GetNames()
    {
        return Enum.GetNames(typeof(T));
    }
 
    /// <summary>
    /// 指定した文字列から指定した列挙型のインスタンスに変換する。
    /// </summary>
    public static T Parse(string val)
    {
        return (T)Enum.Parse(typeof(T), val);
    }
 
    /// <summary>
    /// 指定した文字列から指定した列挙型のインスタンスに変換を試行する。
    /// </summary>
    public static bool TryParse(string val, out T result)
    {
        // IsDefined given a string matches exact member names only, so a numeric string such as
        // "3" returns false with default(T), even though Parse itself would accept it.
        bool success = false;
        result = default(T);
        if (IsDefined(val))
        {
            result = Parse(val);
            success = true;
        }
 
        return success;
    }
 
    /// <summary>
    /// 指定した文字列から指定した列挙型のインスタンスに変換を試行する。変換失敗時はデフォルト値を返す。
    /// </summary>
    public static T SafeParse(string val, T failsafe)
    {
        T result = failsafe;
 
        if (TryParse(val, out result))
        {
            return result;
        }
        return failsafe;
    }
 
    /// <summary>
    /// 指定された列挙型の定数値のコレクションを返します。
    /// </summary>
    public static IList<T> GetValues()
    {
        IList<T> ret = new List<T>();
        foreach (object val in Enum.GetValues(typeof(T)))
        {
            ret.Add((T)val);
        }
 
        return ret;
    }
 
    /// <summary>
    /// 列挙型の定数が存在するかどうかを判定します。
    /// </summary>
    public static bool IsDefined(object val)
    {
        return Enum.IsDefined(typeof(T), val);
    }
 
    /// <summary>
    /// 列挙型の基になる型を返します。
    /// </summary>
    public static Type GetUnderlyingType()
    {
        return Enum.GetUnderlyingType(typeof(T));
    }
 
    /// <summary>
    /// 列挙型の要素数
    /// </summary>
    public static int Count
    {
        get
        {
            // A fresh list is built on every read, so a loop that tests Count repeats the
            // reflection each time.
            return GetValues().Count;
        }
    }
}
