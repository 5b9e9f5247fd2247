/*
 * Makes a UI button a draggable measuring point for Look4DMeasurementManager. A drag keeps the
 * offset taken at its start, moves the button under the pointer, and stores the new position in
 * measurePointPosition for the manager to read when the red OK button is pressed. While a first
 * point exists, each drag writes the pointer into the last point unless isDrag is set, and Update
 * keeps redrawing the tape. After each drag event, camera mouse movement is off; ending a drag
 * turns it back on only if no first point exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Look4DDragPoint : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until then and afterwards refers to the last
    /// Look4DDragPoint to wake.
    /// </summary>
    private static Look4DDragPoint _instance;

    //测量点按钮
    private Button measureButton;
    //ui坐标和世界坐标差
    Vector3 vec;
    /// <summary>
    /// Set true by Look4DMeasurementManager once the end point is fixed; cleared by its reset and
    /// by going back from step 2.
    /// </summary>
    public bool isDrag;
    /// <summary>
    /// Position of the button after the latest move, with z dropped.
    /// </summary>
    public Vector2 measurePointPosition;
    public static Look4DDragPoint Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
        measureButton = GetComponent<Button>();
    }
    /// <summary>
    /// 开始拖动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // A button at (300, 200) with the mouse at (310, 190) gives an offset of (-10, 10), which
        // is added back on every move.
        vec = measureButton.transform.position - Input.mousePosition;
        UpdateMeasureButtonPosition(eventData);
    }
    /// <summary>
    ///  拖动中... 
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {      
        UpdateMeasureButtonPosition(eventData);
        if (Look4DMeasurementManager.Instance.OnFirstMeasurePoint != null )
        {
            if(!isDrag) //如果没有通过吸附端点赋值给终点坐标， 则由拖动时赋值
            {
                // GenerateScale overwrites this with StartPoint's position or endp.
                Look4DMeasurementManager.Instance.OnLastMeasurePoint = eventData.position;
                Look4DMeasurementManager.Instance.GenerateScale();
            }
        }
        //当拖动Point到指定一行，触发按键重新生成在拖动点下方
        if (Look4DMeasurementManager.Instance.StartPoint.transform.position.y < Screen.height *0.2f)
        {
            // Below 20% of the screen height, for example 216 pixels on a 1080-pixel screen, the
            // OK button goes 244 above its anchor; otherwise 144 below.
            Look4DMeasurementManager.Instance.CreatePoint.rectTransform().anchoredPosition = new Vector3(0,244,0);
        }else
        {
            Look4DMeasurementManager.Instance.CreatePoint.rectTransform().anchoredPosition = new Vector3(0,-144,0);
        }
        // Switched off at the end of every drag event, after the scale has been updated.
        HouseCameraController.mouseMoveOn_Off = false;
    }
    /// <summary>
    ///  结束拖动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {       
        if (Look4DMeasurementManager.Instance.OnFirstMeasurePoint == null)
        {
            HouseCameraController.mouseMoveOn_Off = true;
        }
        UpdateMeasureButtonPosition(eventData);
    }
    private void Update()
    {
        // Every frame with a start point set, the tape end is redrawn, so it follows StartPoint
        // between drag events.
        if (Look4DMeasurementManager.Instance.OnFirstMeasurePoint != null)
        {
            Look4DMeasurementManager.Instance.GenerateScale();
        }
    }
    /// <summary>
    ///  测量点按钮移动位置
    /// </summary>
    /// <param name="eventData"></param>
    private void UpdateMeasureButtonPosition(PointerEventData eventData)
    {
        //设置测量点按钮位置
        var IconRectTransform = measureButton.gameObject.GetComponent<RectTransform>();        
        Vector3 globalMousePos;

        // If the screen point does not meet the button's plane, the button is not moved, but
        // measurePointPosition is still copied.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(IconRectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            IconRectTransform.position = globalMousePos + vec;
        }
        measurePointPosition = IconRectTransform.position;
    }
}
