/*
 * Wires three UI buttons to saving, loading and clearing the house. Save writes HouseDataManager's
 * serialized text to sample.json on the desktop, and Load reads that file back into
 * LoadIntoTheScene, logging progress and, through a one-shot OnHouseLoad handler, completion.
 * Clean starts a new house.
 */
using System;
using UnityEngine;
using System.IO;
using FENVALIX.House;
using UnityEngine.UI;

public class TestSaveAndLoad : MonoBehaviour {
    public Button saveButton;

    public Button loadButton;

    public Button cleanButton;

    /// <summary>
    /// All three button fields must be assigned before Start, or AddListener is called on null.
    /// </summary>
    void Start () {
        saveButton.onClick.AddListener (Save);
        loadButton.onClick.AddListener (Load);
        cleanButton.onClick.AddListener (Clean);
    }

    void Update () {

    }

    private void Save () {
        // StreamWriter with a path overwrites any earlier sample.json rather than appending.
        using (var sw = new StreamWriter (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Desktop), "sample.json"))) {
            sw.Write (HouseDataManager.instance.Serialize ());
        }
    }

    private void Load () {
        using (var sr = new StreamReader (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Desktop), "sample.json"))) {
            // Subscribed before the load starts so the completion event cannot be missed.
            HouseDataManager.instance.OnHouseLoad += new HouseDataManager.HouseLoad (OnLoadFinished);
            HouseDataManager.instance.LoadIntoTheScene (this, sr.ReadToEnd (), delegate (float progress, string resultStr) {
                Debug.Log ("curProgress: " + progress + " " + resultStr);
            });
        }
    }

    private void OnLoadFinished (HouseData houseData) {
        // Removing a fresh delegate works because delegate equality compares target and method;
        // unsubscribing keeps repeated loads from stacking handlers.
        HouseDataManager.instance.OnHouseLoad -= new HouseDataManager.HouseLoad (OnLoadFinished);
        Debug.Log ("Load complete");

    }

    private void Clean () {
        House.instance.NewHouse ();
    }
}
