/*
 * Reads the list of offline content paths from a JSON text asset in Resources, or returns an empty
 * list when that asset is missing.
 */
using UnityEngine;

using System;
using SolleTo.Infrastructure.FileSystem;

[Serializable]
public class StreamingAssetsList
{
    public string[] paths = new string[1];

    public const string FILE_NAME = "OfflineContentPaths";

    public static StreamingAssetsList Get(string fileName = null)
    {
        if (string.IsNullOrEmpty(fileName))
            fileName = FILE_NAME;

        StreamingAssetsList ret;
        // The name is looked up without a file extension; a missing asset returns null.
        TextAsset textFile = Resources.Load<TextAsset>(fileName);

        if (textFile != null)
        {
            string txt = textFile.text;
            ret = JsonUtility.FromJson<StreamingAssetsList>(txt);
        }
        else
            ret = new StreamingAssetsList();

        return ret;
    }
}
