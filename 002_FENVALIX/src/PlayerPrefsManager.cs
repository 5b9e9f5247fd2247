/*
 * Wraps Unity PlayerPrefs with typed getters and setters that each pass the key through
 * GetDifferentAccount before reading or writing. Every setter calls PlayerPrefs.Save straight
 * away, so each write is flushed on its own. Getters return a fixed default when the key is
 * absent, and booleans are stored as the int 1 or 0.
 */
using UnityEngine;

public class PlayerPrefsManager
{
    public const string QC_STARTUP_GUIDE = "qc_startup_guide";
    public const string QC_AUTH_CODE = "qc_auth_code";
    public const string PHONE_NUMBER = "phone_number";
    public const string QC_AUTOMATIC_LOGIN = "qc_automatic_login";

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static float GetFloat(string key)
    {
        var realKey = GetDifferentAccount(key);
        // A missing float reads as 0.5, not 0 as in GetInt.
        return HasKey(realKey) ? PlayerPrefs.GetFloat(realKey) : 0.5f;
    }

    public static int GetInt(string key)
    {
        var realKey = GetDifferentAccount(key);
        return HasKey(realKey) ? PlayerPrefs.GetInt(realKey) : 0;
    }

    public static string GetString(string key)
    {
        var realKey = GetDifferentAccount(key);
        return HasKey(realKey) ? PlayerPrefs.GetString(realKey) : string.Empty;
    }

    public static bool GetBoolean(string key)
    {
        var realKey = GetDifferentAccount(key);
        if (HasKey(realKey))
        {
            // Any stored int other than 1, such as 2 or -1, reads as false.
            return PlayerPrefs.GetInt(realKey) == 1 ? true: false;
        }
        else
        {
            return false;
        }
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(GetDifferentAccount(key), value);
        PlayerPrefs.Save();
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(GetDifferentAccount(key), value);
        PlayerPrefs.Save();
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(GetDifferentAccount(key), value);
        PlayerPrefs.Save();
    }

    public static void SetBoolean(string key, bool value)
    {
        PlayerPrefs.SetInt(GetDifferentAccount(key), value ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns the key unchanged, so mapped and raw keys are the same today; changing it moves
    /// where every getter and setter stores values, while HasKey and DeleteKey keep using the raw
    /// key.
    /// </summary>
    private static string GetDifferentAccount(string key)
    {
        return key;
    }

    public static void DeleteKey(string key)
    {
        // The existence check means deleting an absent key does nothing.
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}
