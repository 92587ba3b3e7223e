/*
 * IsNull compares through UnityEngine.Object's overloaded ==, so it reports true for both a
 * destroyed object and a null reference.
 */
using UnityEngine;
using XLua;
using System;
using System.Security.Cryptography;

[ReflectionUse]
public static class UnityEngineObjectExtention
{
    public const string KeyA = "KEY_PLACEHOLDER_1";
    public const string KeyB = "KEY_PLACEHOLDER_2";

    public static bool IsNull(this UnityEngine.Object o)
    {
        return o == null;
    }
}
