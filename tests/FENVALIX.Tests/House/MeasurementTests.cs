/*
 * Places a ground collider under a camera that looks straight down, moves the start marker to the
 * screen images of two ground points, and reads the length the MeasurementTape shows. AddManager
 * fills the public fields a manager needs before its Awake runs.
 */
using FENVALIX.Common;
using TMPro;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace FENVALIX.Tests.House
{
    [Collection("House")]
    public class MeasurementTests
    {
        static T AddManager<T>(string name) where T : MonoBehaviour
        {
            // Wired while inactive, as the page prefab does, so Awake finds its buttons.
            GameObject go = new GameObject(name);
            go.SetActive(false);
            T manager = go.AddComponent<T>();
            // GetField finds public fields only, so each of these names must stay a public field
            // on both manager types.
            typeof(T).GetField("measureButton").SetValue(manager, new GameObject("Measure").AddComponent<Button>());
            typeof(T).GetField("BackBtn").SetValue(manager, new GameObject("Back").AddComponent<Button>());
            typeof(T).GetField("pointParent").SetValue(manager, new GameObject("Points").transform);
            go.SetActive(true);
            return manager;
        }

        [Fact]
        public void MeasuresTheFloorDistanceBetweenTheTwoMarkedPoints()
        {
            AppSession.NewProcess();
            GameObject ground = new GameObject("Ground");
            // The box is 0.1 high and centred at y = -0.05, so its top face is the plane y = 0
            // that the marked points lie on.
            ground.AddComponent<BoxCollider>().size = new Vector3(20f, 0.1f, 20f);
            ground.transform.position = new Vector3(0f, -0.05f, 0f);
            GameObject cameraObject = new GameObject("Camera");
            cameraObject.tag = "MainCamera";
            Camera camera = cameraObject.AddComponent<Camera>();
            // At y = 10, turned 90 degrees about x, the camera looks straight down.
            cameraObject.transform.SetPositionAndRotation(new Vector3(0f, 10f, 0f), Quaternion.Euler(90f, 0f, 0f));
            MeasurementTape.camera = camera;
            MeasurementManager manager = AddManager<MeasurementManager>("Measurement");
            AddManager<Look4DMeasurementManager>("Look4DMeasurement");

            // The marker is a screen-space button: its position is the screen point measured.
            manager.StartPoint.transform.position = camera.WorldToScreenPoint(new Vector3(-1f, 0f, 0.5f));
            manager.StartScale();
            manager.StartPoint.transform.position = camera.WorldToScreenPoint(new Vector3(1.5f, 0f, 0.5f));
            manager.GenerateScale();

            MeasurementTape tape = Object.FindObjectOfType<MeasurementTape>();
            Assert.True(tape.gameObject.activeSelf);
            int millimetres = int.Parse(tape.transform.Find("Label").GetComponent<TextMeshProUGUI>().text);
            // The two points are 2.5 apart along x, which gives 2500 mm. The range also accepts
            // 2499 in case the label rounds down.
            Assert.InRange(millimetres, 2499, 2500);
        }
    }
}
