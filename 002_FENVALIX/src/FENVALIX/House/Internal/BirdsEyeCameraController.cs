/*
 * A camera rig that works in local space: dragging with the middle button pans, dragging with the
 * right button rotates, and the scroll wheel moves the camera along its view direction. Start
 * records the starting local pose as the default and Reset returns to it. All input is ignored
 * while the pointer is over a UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace FENVALIX.House.Internal {
  public class BirdsEyeCameraController : MonoBehaviour, HouseSceneCameraController {
    private float yaw = 0.0f;
    private float pitch = 0.0f;
    private float xPos = 0.0f;
    private float yPos = 1.0f;
    private float zPos = 1.0f;

    public bool enableRotation = false;
    public float rotSpeedH = 2.0f;
    public float rotSpeedV = 2.0f;
    public float tlSpeedX = 0.2f;
    public float tlSpeedY = 0.2f;
    public float slSpeed = 1.0f;

    private Vector3 defaultPos;
    private Vector3 defaultRot;

    /// <summary>
    /// Besides restoring the transform, this seeds yaw and pitch from the default angles, so the
    /// next right-drag continues from that orientation instead of jumping.
    /// </summary>
    public void Reset () {
      transform.localPosition = defaultPos;
      transform.localEulerAngles = defaultRot;

      this.xPos = defaultPos.x;
      this.yPos = defaultPos.y;
      this.zPos = defaultPos.z;
      this.yaw = defaultRot.y;
      this.pitch = defaultRot.x;
    }

    private void UpdateTranslate () {
      if (Input.GetMouseButton(2)) {
        // xPos and yPos hold only this frame's step, not a running total: a Mouse X of 1 gives
        // 0.2, and the camera moves 0.2 against its right axis.
        this.xPos = tlSpeedX * Input.GetAxis("Mouse X");
        this.yPos = tlSpeedY * Input.GetAxis("Mouse Y");

        transform.localPosition -= transform.right * this.xPos + transform.up * this.yPos;
      }
    }

    private void UpdateRotate () {
      if (enableRotation == false) {
        return;
      }

      if (Input.GetMouseButtonUp(1)) {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
      } else if (Input.GetMouseButton(1)) {
        this.yaw += rotSpeedH * Input.GetAxis("Mouse X");
        this.pitch -= rotSpeedV * Input.GetAxis("Mouse Y");

        transform.localEulerAngles = new Vector3(pitch, yaw, 0.0f);
      }
    }

    private void UpdateZoom () {
      float axis = Input.GetAxis("Mouse ScrollWheel");

      if (axis != 0.0f) {
        this.zPos = axis * slSpeed;

        transform.localPosition += transform.forward * this.zPos;
      }
    }

		// Use this for initialization
		private void Start () {
      this.InitDefault();
      this.Reset();

      enableRotation = true;
		}

    /// <summary>
    /// Calling this again later makes Reset return to whatever pose the camera has at that moment.
    /// </summary>
    public void InitDefault () {
      this.defaultPos = transform.localPosition;
      this.defaultRot = transform.localEulerAngles;
    }
		
		// Update is called once per frame
		private void Update () {
      // EventSystem.current is read every frame, so the scene must contain an EventSystem.
      if (!EventSystem.current.IsPointerOverGameObject()) {
        this.UpdateTranslate();
        this.UpdateRotate();
        this.UpdateZoom();
      }
		}
  }
}
