/*
 * Runs a two-point measurement on the Look4D page through a step counter: 0 is no point, 1 is the
 * start fixed, 2 is the end fixed too. Awake creates the red StartPoint from a Resources prefab
 * and wires the measure, back and red OK buttons. Each OK press calls GenerateStartGameObject,
 * which reads Look4DDragPoint's position, raycasts it into the scene and advances the step, while
 * BackBtns steps back. GenerateScale, called from Look4DDragPoint's drags and Update, moves the
 * tape end with StartPoint until endp pins it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Look4DMeasurementManager : MonoBehaviour
{

    //红色开始测量点
    public GameObject StartPoint;
    public Button BackBtn;
    //红色测量点容器
    public Transform pointParent;
    //测量按钮
    public Button measureButton;
    //重新生成开始测量点按钮
    public Button CreatePoint;
    //一次测量点坐标
    
    private Nullable<Vector3> firstMeasurePoint;
    //二次测量点坐标
    private Nullable<Vector3> lastMeasurePoint;

    //当前视角摄像机camera
    private Camera camera { get; set; }
    //当前类实例
    private static Look4DMeasurementManager _instance;
    //测量点坐标
    public Vector2 measurePointPosition;
    /// <summary>
    /// World position of StartPoint when the end was fixed; the zero vector means not set, so
    /// GenerateScale follows StartPoint instead.
    /// </summary>
    public Vector3 endp;
    /// <summary>
    /// BackBtns sets 3 from step 0; with no first point, GenerateStartGameObject still takes its
    /// first branch, and StartScale returns the step to 1.
    /// </summary>
    public int step;
    private GameObject EndTrans;
    /// <summary>
    /// Set true when GenerateScale uses endp; only BackBtns at step 2 sets it back to false.
    /// </summary>
    public bool endpos;
    public static Look4DMeasurementManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // measureButton and BackBtn must be assigned before Awake, or AddListener throws.
        _instance = this;
        camera = Camera.main;
        measureButton.onClick.AddListener(OnMeasurementButton);
        BackBtn.onClick.AddListener(BackBtns);

        // If no prefab exists at this Resources path, Load returns null and Instantiate throws.
        StartPoint = Instantiate(Resources.Load<GameObject>("ScalePrefabe/Look4DStartPoint"));
        StartPoint.transform.SetParent(pointParent);
        // SetParent keeps the world position, so the anchored position and size are set
        // afterwards: at its anchors, 400 by 400, hidden until the measure button is pressed.
        StartPoint.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
        StartPoint.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 400f);
        StartPoint.SetActive(false);

        //重新生成的开始测量点按钮
        CreatePoint = StartPoint.transform.GetChild(0).Find("RedOKBtn").GetComponent<Button>();
        // CreatePoint is replaced by the RedOKBtn under StartPoint's first child, so any button
        // set in the Inspector is overwritten before the listener is added.
        CreatePoint.onClick.AddListener(CreatePoints);
    }
    #region
    /// <summary>
    /// 重新生成开始测量点按钮
    /// </summary>
    public void CreatePoints()
    {
        GenerateStartGameObject();
    }
    /// <summary>
    /// 测量按钮
    /// </summary>
    private void OnMeasurementButton()
    {
        // The reset comes first, so every new measurement starts at step 0 with no points and no
        // tape.
        RestMeasurePoint();
        BackBtn.gameObject.SetActive(true);
        measureButton.gameObject.SetActive(false);
        StartPoint.SetActive(true);
        CreatePoint.gameObject.SetActive(true);
    }
    /// <summary>
    /// 生成开始测量点
    /// </summary>
    public void GenerateStartGameObject()
    {
        // The Vector2 becomes a Vector3 with z 0 for the raycast.
        measurePointPosition = Look4DDragPoint.Instance.measurePointPosition;
        if (DetectionPointCorrectness(measurePointPosition))
        {
            if (OnFirstMeasurePoint == null)
            {
                BackBtn.interactable = true;
                HouseCameraController.mouseMoveOn_Off = false;
                transform.parent.GetComponent<QCHomeUILook4DPage>().touch.SetActive(false);
                // Screen coordinates, which StartScale replaces at once with StartPoint's world
                // position.
                OnFirstMeasurePoint = new Vector3(measurePointPosition.x,
                  measurePointPosition.y);
                StartScale();
            }
            else if(step == 1)
            {
                // Second press: the end is taken from the pointer and drawn, and endp then freezes
                // it at StartPoint's current position, so later GenerateScale calls keep it fixed
                // and drags stop moving it.
                step = 2;
                OnLastMeasurePoint = new Vector3(measurePointPosition.x, measurePointPosition.y);
                GenerateScale();
                HouseCameraController.mouseMoveOn_Off = false;
                if(OnFirstMeasurePoint != null)
                {
                    if(OnLastMeasurePoint != null)
                    {
                        Look4DDragPoint.Instance.isDrag = true;
                        endp = StartPoint.transform.position;
                    }
                    else
                    {
                        CreatePoint.GetComponent<Button>().interactable = true;
                    }
                }else
                {
                    CreatePoint.GetComponent<Button>().interactable = true;
                }
               
            }
            else
            {
                // Any other step while a start point exists, for example step 2, clears everything
                // and calls itself once; with the first point now null, that call starts a new
                // measurement at the current position.
                RestMeasurePoint();
                GenerateStartGameObject();
            }
        }
        else
        {
            // A point with nothing under it leaves every field unchanged.
            Debug.LogError("未检测到物体，请重新放置测量点");
        }
    }
    /// <summary>
    /// 第一次测量坐标
    /// </summary>
    public Nullable<Vector3> OnFirstMeasurePoint
    {
        get
        {
            return firstMeasurePoint;
        }
        set
        {
            firstMeasurePoint = value;
        }
    }
    /// <summary>
    /// 第二次测量坐标
    /// </summary>
    public Nullable<Vector3> OnLastMeasurePoint
    {
        get
        {
            return lastMeasurePoint;
        }
        set
        {
            lastMeasurePoint = value;
        }
    }
    /// <summary>
    /// 重置测量点坐标，包括显示测量事件的方法
    /// </summary>
    public void RestMeasurePoint()
    {
        // Needs a QCHomeUILook4DPage on the parent. It restores that page's touch object, unpins
        // endp, frees the drag point, returns to step 0, clears both points and the tape, and
        // turns the camera back on.
        transform.parent.GetComponent<QCHomeUILook4DPage>().touch.SetActive(true);
        endp = new Vector3(0, 0, 0);
        Look4DDragPoint.Instance.isDrag = false;
        step = 0;       
        OnLastMeasurePoint = OnFirstMeasurePoint = null;
        HouseCameraController.mouseMoveOn_Off = true;
        FENVALIX.Common.MeasurementTape.ClearLine();
    }

    /// <summary>
    /// 开始显示测量尺
    /// </summary>
    public void StartScale()
    {
        // The step becomes 1 only here, and the tape starts at StartPoint's world position.
        OnFirstMeasurePoint = StartPoint.transform.position;
        step = 1;
        FENVALIX.Common.MeasurementTape.SetStartPoint(OnFirstMeasurePoint.Value);
    }
    //显示结束点测量结果
    public void GenerateScale()
    {
        try
        {
            // With endp zero, the end is StartPoint's current position, which moves while
            // dragging; otherwise the end stays at endp.
            if (endp == new Vector3(0, 0, 0))
            {
                OnLastMeasurePoint = StartPoint.transform.position; 
            }
            else
            {
                OnLastMeasurePoint = endp;
                endpos = true;
            }            

            //display scale
            FENVALIX.Common.MeasurementTape.SetEndPoint(OnLastMeasurePoint.Value);
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception whose message holds the original text.
            throw new Exception(ex.ToString());
        }
    }
    /// <summary>
    /// 检测生成是否合法（判断相机视图中是否存在应用）
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>

    public bool DetectionPointCorrectness(Vector3 vec)
    {
        //返回一个射线起始点到终点穿过的所有物体
        var ray = Camera.main.ScreenPointToRay(vec);
        RaycastHit hitInfo;
        // Only whether some collider lies on the ray from the camera through the screen point is
        // returned.
        if (Physics.Raycast(ray, out hitInfo))
        {
            return true;
        }
        else
        {
            Debug.Log("没有检测到物体");
            return false;
        }
    }

    public void BackBtns()
    {
        // From step 2 only the end is dropped and the drag point freed, back to step 1; from step
        // 1 everything resets and BackBtn is disabled; from 0 the step becomes 3; any other value
        // does nothing.
        switch(step)
        {
            case 0:
                step = 3;
                break;
            case 1:
                RestMeasurePoint();
                BackBtn.interactable = false;
                break;
            case 2:
                OnLastMeasurePoint = null;
                endp = new Vector3(0, 0, 0);
                step = 1;
                Look4DDragPoint.Instance.isDrag = false;
                endpos = false;
                break;
        }
    }

    #endregion

}
