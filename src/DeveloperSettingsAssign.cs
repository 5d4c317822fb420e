/*
 * Fills the DeveloperSettings switches by reflection. Init first clears every public field. In the
 * editor it then reads each field from PlayerPrefs, keyed by the prefix plus the field name. In
 * non-retail builds it instead turns on each field whose name appears in a text resource. Any
 * exception is only logged, so a failure partway through can leave the switches part-set.
 */
using System;
using System.Reflection;
using UnityEngine;

public class DeveloperSettingsAssign
{
    /// <summary>
    /// This is both the Resources path of the build list and the prefix of each editor preference
    /// key, for example "DeveloperSettingsdebugRaycasts".
    /// </summary>
    public const string KEY = "DeveloperSettings";

    public static void Disable()
    {
        Type t = typeof(DeveloperSettings);
        FieldInfo[] fields = t.GetFields();
        foreach (FieldInfo f in fields)
        {
            f.SetValue(null, false);
        }
    }

    public static void Init()
    {
        try
        {
            // Clearing first means that any field named by neither source ends up false, including
            // one declared with a true default.
            Disable();
            if (CompileConstants.EDITOR)
            {
                SetForEditor();
            }
            else
            {
                SetForBuild();
            }

        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    static string[] GetLocalSettings()
    {
        var asset = Resources.Load<TextAsset>(KEY);
        if (asset == null || string.IsNullOrEmpty(asset.text))
            return null;

        // Split keeps surrounding whitespace and entries are compared exactly. So in "logInput;
        // logSounds" the second entry is " logSounds" and matches no field.
        return asset.text.Split(';');
    }

    static void SetForBuild()
    {
        // In retail builds every switch stays false, whatever the resource holds.
        if (CompileConstants.RETAIL)
            return;

        var keys = GetLocalSettings();
        if (keys == null || keys.Length == 0)
            return;

        Type t = typeof(DeveloperSettings);
        FieldInfo[] fields = t.GetFields();
        foreach (FieldInfo f in fields)
        {
            var fName = f.Name;
            foreach (var key in keys)
            {
                // Only the presence of a name turns a field on. The break stops at the first
                // match, so a name listed twice logs only once.
                if (key == fName)
                {
                    f.SetValue(null, true);
                    Debug.LogWarningFormat("Settings {0} set to True!", f.Name);
                    break;
                }
            }
        }
    }

    static void SetForEditor()
    {
        Type t = typeof(DeveloperSettings);
        FieldInfo[] fields = t.GetFields();
        foreach (FieldInfo f in fields)
        {
            string key = DeveloperSettingsAssign.KEY + f.Name;
            // GetInt returns 0 for a missing key, so an unset preference reads as false and any
            // positive stored value reads as true.
            bool val = PlayerPrefs.GetInt(key) > 0;
            f.SetValue(null, val);

            if (val)
                Debug.LogWarningFormat("Settings {0} set to True!", f.Name);
        }
    }
}
