// Replacement for the outside EncryptedPlayerPrefs, written from its callers in LM and IBM: each int is
// stored in PlayerPrefs with a check made from it and the keys table; a value whose check fails reads
// back as the default.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static string[] keys;

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetString(key, value + ":" + Check(key, value));
    }

    public static int GetInt(string key, int defaultValue)
    {
        var s = PlayerPrefs.GetString(key, "").Split(':');
        return s.Length == 2 && int.TryParse(s[0], out var v) && s[1] == Check(key, v) ? v : defaultValue;
    }

    static string Check(string key, int value)
    {
        var k = keys[(uint)value % keys.Length];
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key + "_" + value + "_" + k)));
    }
}
