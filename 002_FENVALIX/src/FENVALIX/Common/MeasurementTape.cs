/*
 * Draws an on-screen measuring tape between two world points, each picked by raycasting from a
 * screen position. The label shows their world distance multiplied by 1000 and truncated. The
 * static methods store the start and end points in fields shared by all callers, then mark one
 * lazily loaded prefab instance dirty. Update projects both points to screen space and places the
 * tiled line, the end markers and the rotated label. The object hides itself whenever either point
 * is missing. The static camera must be assigned first, or every call returns without effect.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace FENVALIX.Common
{
    public class MeasurementTape : MonoBehaviour
    {
        static MeasurementTape __instance;

        static MeasurementTape _instance
        {
            get
            {
                // Unity's overloaded null check also counts a destroyed instance as null, so a
                // fresh copy is loaded from the Resources prefab.
                if (__instance == null)
                {
                    __instance = GameObject.Instantiate(Resources.Load<MeasurementTape>("Prefab/MeasurementTape"));
                }
                return __instance;
            }
        }

        public static Camera camera { get; set; }

        [SerializeField]
        Image line;

        [SerializeField]
        float snapThreshold;

        public static void SetStartPoint(Vector2 screenPos)
        {
            if (camera == null)
                return;
            var ray = camera.ScreenPointToRay(screenPos);
            // A ray that hits no collider leaves the previous start point unchanged.
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                startPoint = hit.point;
                _instance.SetDirty();
            }
        }

        static Vector3 OrginalCamera;
        static Vector3? startPoint;
        static Vector3? endPoint;
        static Vector3 vec;
        public static void SetEndPoint(Vector2 screenPos)
        {
            if (camera == null)
                return;
            var ray = camera.ScreenPointToRay(screenPos);
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                // In end-position mode only the first hit is captured in vec, and endPoint stays
                // as it was. A normal end pick resets vec to zero, which allows the next capture.
                if (MeasurementManager.Instance.endpos || Look4DMeasurementManager.Instance.endpos)
                {
                    if (vec == new Vector3(0,0,0)) {
                        vec = hit.point;
                    }
                    _instance.SetDirty();
                    return;
                }
                else
                {
                    Vector3 point = hit.point;
                    // Per-axis snap to the start point: with threshold 0.005, start x 1.000 and
                    // hit x 1.003 give x 1.000. Skipped while startPoint is unset.
                    for (int i = 0; startPoint.HasValue && i < 3; i++)
                    {
                        if (Mathf.Abs(startPoint.Value[i] - point[i]) <= _instance.snapThreshold)
                        {
                            point[i] = startPoint.Value[i];
                        }
                    }
                    
                    vec = new Vector3(0,0,0);
                    endPoint = point;
                    // Reads Camera.main, not the static camera used for the raycast.
                    OrginalCamera = Camera.main.transform.forward;
                    _instance.SetDirty();
                }
            }
        }

        /// <summary>
        /// Clears the points and both managers' end-position flags, so the next Update finds a
        /// point missing and hides the tape.
        /// </summary>
        public static void ClearLine() {
            MeasurementManager.Instance.endpos = false;
            Look4DMeasurementManager.Instance.endpos = false;
            startPoint = null;
            endPoint = null;
            _instance.size.x = 0;
            
            _instance.SetDirty();
        }

        [SerializeField]
        TextMeshProUGUI label;
        [SerializeField]
        bool alignLabel = true;
        [SerializeField]
        Image labelBackground;
        [SerializeField]
        bool labelAlwayFaceUp = true;

        [SerializeField]
        Vector2 labelBackgroundSizeOffset = new Vector2(50, 10);

        [SerializeField]
        Vector2 labelOffset = new Vector2(0, 40);

        [SerializeField]
        RectTransform startPointTranform, endPointTranform;

        Vector2 size;

        Vector3 rot;

        /// <summary>
        /// With zero anchors, anchoredPosition is measured from the parent's bottom-left corner, so
        /// screen positions from WorldToScreenPoint are assigned directly. The tiled type repeats
        /// the sprite along the stretched width. The tape starts hidden.
        /// </summary>
        private void Awake()
        {
            line.rectTransform.anchorMin = Vector2.zero;
            line.rectTransform.anchorMax = Vector2.zero;
            rot = Vector3.zero;
            size = line.rectTransform.sizeDelta;
            line.type = Image.Type.Tiled;
            line.raycastTarget = false;

            label.rectTransform.anchorMin = Vector2.zero;
            label.rectTransform.anchorMax = Vector2.zero;
            labelBackground.rectTransform.anchorMin = Vector2.zero;
            labelBackground.rectTransform.anchorMax = Vector2.zero;

            gameObject.SetActive(false);
        }

        [SerializeField]
        bool updateAlways;
        bool isDirty;

        private void Update()
        {
            if (camera == null)
                return;
            // Without updateAlways, redraws happen only after SetDirty, so camera movement alone
            // does not move the tape.
            if (!updateAlways && !isDirty)
                return;
            isDirty = false;
            snapThreshold = 0f;
            if (!startPoint.HasValue || !endPoint.HasValue)
            {
                gameObject.SetActive(false);
                return;
            }
            // WorldToScreenPoint puts depth in z, which is dropped when it is passed as a Vector2.
            var startPos = camera.WorldToScreenPoint(startPoint.Value);
            var endPos = camera.WorldToScreenPoint(endPoint.Value);
            UpdateLine(startPos, endPos);
            UpdateLabel(startPos, endPos);
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Unity never calls Update on an inactive object, so an inactive tape runs it here at
        /// once. This is the only path that reactivates it.
        /// </summary>
        private void SetDirty()
        {
            isDirty = true;
            if (!gameObject.activeSelf)
            {
                Update();
            }
        }

        private void UpdateLine(Vector2 startPos, Vector2 endPos)
        {
            // 修改单双击时，白色点的大小
            if (MeasurementManager.Instance.step == 1 || Look4DMeasurementManager.Instance.step == 1) {
                endPointTranform.GetComponent<Image>().color = Color.white;
                endPointTranform.sizeDelta = new Vector2(10, 10); 
            } else {
                endPointTranform.sizeDelta = new Vector2(15, 15); 
                endPointTranform.GetComponent<Image>().color = startPointTranform.GetComponent<Image>().color;
            }
            // For example, a start of (0,0) and an end of (100,100) give a middle of (50,50), a
            // width of about 141.4 and a rotation of 45 degrees.
            var middle = (startPos + endPos) * 0.5f;
            size.x = (endPos - startPos).magnitude;
            rot.z = Vector2.SignedAngle(Vector3.right, (endPos - startPos));
            line.rectTransform.anchoredPosition = middle;
            line.rectTransform.sizeDelta = size;
            line.rectTransform.rotation = Quaternion.Euler(rot);

            startPointTranform.anchoredPosition = startPos;
            startPointTranform.sizeDelta = new Vector2(15, 15);
            endPointTranform.anchoredPosition = endPos;
        }

        private void UpdateLabel(Vector2 startPos, Vector2 endPos)
        {
            var middle = ((startPos + endPos) * 0.5f);
            label.rectTransform.anchoredPosition = middle + labelOffset;
            labelBackground.rectTransform.anchoredPosition = middle + labelOffset;
            var dis = (endPoint.Value - startPoint.Value).magnitude;
            // The cast truncates toward zero, so a distance of 0.12345 shows as 123.
            var millimetres = ((int)(dis * 1000));
            label.text = string.Format("{0}", millimetres);
            // The background fits the text's preferred size plus padding. For example, a text
            // width of 60 with an offset of 50 gives 110.
            labelBackground.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, label.preferredWidth + labelBackgroundSizeOffset.x);
            labelBackground.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, label.preferredHeight + labelBackgroundSizeOffset.y);
            if (alignLabel)
            {
                Vector3 rotation = rot;
                if (labelAlwayFaceUp)
                {
                    // Angles beyond ±90 degrees would put the text upside down. Subtracting 180
                    // keeps it upright, so 135 becomes -45.
                    if (Mathf.Abs(rotation.z) > 90)
                    {
                        rotation.z -= 180;
                    }
                }
                Quaternion _rotation = Quaternion.Euler(rotation);
                label.rectTransform.rotation = _rotation;
                labelBackground.rectTransform.rotation = _rotation;
            }
        }
    }
}
