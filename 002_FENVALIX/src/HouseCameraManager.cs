using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The house cameras by key ("Player"): each is a HouseCameraController on a rig of player, camera
/// root, camera mount and camera (the scene's Main Camera), the layout its Awake expects.
/// </summary>
public class HouseCameraManager
{
    private static HouseCameraManager _instance;
    public static HouseCameraManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HouseCameraManager();
            }
            return _instance;
        }
    }

    public Dictionary<string, HouseCameraController> cameraManager = new Dictionary<string, HouseCameraController>();

    /// <summary>
    /// Builds the rig once per key; a key that already has a camera keeps it.
    /// </summary>
    public void CreateCamera(string key)
    {
        if (cameraManager.ContainsKey(key))
        {
            return;
        }

        GameObject player = new GameObject(key);
        GameObject cameraRoot = new GameObject("CameraRoot");
        cameraRoot.transform.SetParent(player.transform, false);
        GameObject cameraMount = new GameObject("CameraMount");
        cameraMount.transform.SetParent(cameraRoot.transform, false);
        // The house is seen through the scene's Main Camera, which the measuring and dragging code
        // reach as Camera.main.
        GameObject cameraObject = GameObject.Find("Main Camera") ?? new GameObject("Main Camera", typeof(Camera));
        cameraObject.transform.SetParent(cameraMount.transform, false);
        cameraObject.tag = "MainCamera";
        if (cameraObject.GetComponent<MatrixBlender>() == null)
        {
            cameraObject.AddComponent<MatrixBlender>();
        }

        HouseCameraController controller = player.AddComponent<HouseCameraController>();
        controller.HousefreeOrbitParameter = new HouseCameraParameter();
        cameraManager.Add(key, controller);
    }

    public void DestoryCamera(string key)
    {
        HouseCameraController controller;
        if (cameraManager.TryGetValue(key, out controller))
        {
            cameraManager.Remove(key);
            // The scene keeps its Main Camera.
            controller.playerCamera.SetParent(null, false);
            Object.Destroy(controller.gameObject);
        }
    }
}
