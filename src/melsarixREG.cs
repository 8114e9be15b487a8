/*
 * Wraps one HKCU registry key, opened or created on construction, for reading and writing strings,
 * ints and bools stored as DWORDs, plus rate-limit triples grouped under a shared name prefix.
 * Bools are written as 1 or 0 and read back as true for any nonzero value. The key stays open
 * until Dispose closes it.
 */
using Microsoft.Win32;
using System;

namespace lanneNia.Services;

public class melsarixREG : IDisposable
{
    private readonly RegistryKey _baseKey;

    /// <summary>
    /// Opens the key only to test that it exists; it is closed before returning.
    /// </summary>
    public static bool pathExists(string path)
    {
        using (var baseKey = Registry.CurrentUser.OpenSubKey(path))
        {
            return baseKey != null;
        }
    }

    public melsarixREG(string path)
    {
        // Otwórz (lub utwórz) klucz HKCU\<SCIEZKA>
        _baseKey = Registry.CurrentUser.CreateSubKey(path);
    }

    public void WriteString(string name, string value)
    {
        _baseKey.SetValue(name, value, RegistryValueKind.String);
    }

    public string ReadString(string name, string defaultValue = "")
    {
        return _baseKey.GetValue(name, defaultValue)?.ToString();
    }

    public void WriteInt(string name, int value)
    {
        _baseKey.SetValue(name, value, RegistryValueKind.DWord);
    }

    public int ReadInt(string name, int defaultValue = 0)
    {
        var value = _baseKey.GetValue(name);
        // The cast assumes the stored value is a DWORD; a string value throws
        // InvalidCastException.
        return value == null ? defaultValue : (int)value;
    }

    public void WriteBool(string name, bool value)
    {
        _baseKey.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
    }

    public bool ReadBool(string name, bool defaultValue = false)
    {
        var value = _baseKey.GetValue(name);
        if (value == null)
            return defaultValue;
        return (int)value != 0;
    }

    public void Dispose()
    {
        _baseKey.Close();
    }

    public bool Delete(string name)
    {
        // DeleteValue throws when the name is absent, so a missing value, or any other failure,
        // returns false.
        try
        {
            _baseKey.DeleteValue(name);
            return true;
        }
        catch { return false; }
    }

    /// <summary>
    /// Prefix "Api" reads Api_PerHour, Api_PerMinute and Api_PerSecond; each absent value gives 0.
    /// </summary>
    public lanneNia.melsarix.apiRateLimit ReadLimPack(string prefix)
    {
        return new lanneNia.melsarix.apiRateLimit
        {
            PerHour = ReadInt(prefix + "_PerHour"),
            PerMinute = ReadInt(prefix + "_PerMinute"),
            PerSecond = ReadInt(prefix + "_PerSecond")
        };
    }

    public void WriteLimPack(string prefix, lanneNia.melsarix.apiRateLimit lim)
    {
        WriteInt(prefix + "_PerHour", lim.PerHour);
        WriteInt(prefix + "_PerMinute", lim.PerMinute);
        WriteInt(prefix + "_PerSecond", lim.PerSecond);
    }

}
