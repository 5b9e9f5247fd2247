/*
 * One-shot MonoBehaviour that loads house JSON into the scene through HouseDataManager, then
 * destroys its own GameObject on the next OnHouseLoad. The single-JSON Execute hands the JSON over
 * directly. The other Execute runs a coroutine that reads each room file from disk, waits until
 * all have arrived, converts them with the house JSON to version 3, and loads the first result.
 */
using FENVALIX.Common;
using FENVALIX.House.VersionConverter;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouseViewLoader : MonoBehaviour, IDisposable
{
    void Start()
    {

    }

    public static HouseViewLoader GetNewInstance()
    {
        // Every call makes a new GameObject; each loader removes itself in Dispose.
        return new GameObject("HouseViewLoader").AddComponent<HouseViewLoader>();
    }

    ///<summary>
    /// for new house view version only
    ///</summary>
    public void Execute(string json,
        Action<float, string> onProgress = null, Action onComplete = null)
    {
        FENVALIX.House.HouseDataManager.instance.LoadIntoTheScene(this, json, onProgress, onComplete);
        // Any OnHouseLoad raised after this point disposes the loader, whichever house it reports.
        FENVALIX.House.HouseDataManager.instance.OnHouseLoad += HandleHouseLoad;
    }

    ///<summary>
    /// for old version with separated room jsons only
    ///</summary>
    public void Execute(string houseJson, string[] roomJsonPaths, Action<float, string> onProgress = null, Action onComplete = null)
    {
        StartCoroutine(LoadOldHouseVersion(houseJson, roomJsonPaths, onProgress, onComplete));
    }

    private void HandleHouseLoad(FENVALIX.House.HouseData houseData)
    {
        Dispose();
    }

    public void Dispose()
    {
        // Unsubscribes first so the destroyed loader no longer receives events; Destroy takes
        // effect at the end of the frame.
        FENVALIX.House.HouseDataManager.instance.OnHouseLoad -= HandleHouseLoad;
        Destroy(gameObject);
    }

    IEnumerator LoadOldHouseVersion(string houseJson, string[] roomJsonPaths,
        Action<float, string> onProgress = null, Action onComplete = null)
    {
        // All file loads start at once, and each callback appends its text. The room list
        // therefore follows completion order, not path order.
        int roomCount = roomJsonPaths.Length;
        List<string> roomJsons = new List<string>();

        for (int i = 0; i < roomCount; i++)
        {
            string roomJsonPath = roomJsonPaths[i];
            FileUtility.LoadFromDisk(roomJsonPath
            , (data) =>
            {
                roomJsons.Add(FileUtility.BytesToString(data));
            }, null
            , (progress) =>
            {
                onProgress?.Invoke(progress, string.Format("Loading room data from {0}", roomJsonPath));
            });
        }

        // Polls each frame until every path has delivered its data. With no paths, the count is
        // already 0 and it goes straight on.
        yield return new WaitUntil(() => roomJsons.Count == roomCount);

        var version = VersionConverter.ExtractVersion(houseJson);
        // The first string of the conversion result is the house JSON passed on for loading.
        List<string> result = VersionConverter.ConvertVersion(version, 3, houseJson, roomJsons.ToArray());
        FENVALIX.House.HouseDataManager.instance.LoadIntoTheScene(this, result[0], onProgress, onComplete);
        FENVALIX.House.HouseDataManager.instance.OnHouseLoad += HandleHouseLoad;
    }

}
