/*
 * Turns a UI button into a draggable measuring point for MeasurementManager. OnBeginDrag records
 * the offset between the button and the mouse; every later drag event moves the button to the
 * pointer's world point plus that offset and copies the result into measurePointPosition, which
 * MeasurementManager reads when a point is placed. Dragging switches off HouseCameraController's
 * mouse movement, and ending a drag switches it back on only when no first point exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragPoint : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Set by the most recent Awake, so Instance is null until one has run.
    /// </summary>
    private static DragPoint _instance;

    //测量点按钮
    private Button measureButton;
    //ui坐标和世界坐标差
    Vector3 vec;

    /// <summary>
    /// MeasurementManager sets this true once the second point is fixed; while true, OnDrag stops
    /// writing the pointer into the last point.
    /// </summary>
    public bool isDrag;
    public static DragPoint Instance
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
        // Grab offset: a button at (500, 300) with the mouse at (520, 310) gives (-20, -10), so
        // the button keeps its place under the pointer instead of jumping.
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
        HouseCameraController.mouseMoveOn_Off = false;
        if (MeasurementManager.Instance.OnFirstMeasurePoint != null )
        {
            if(!isDrag) //如果没有通过吸附端点赋值给终点坐标， 则由拖动时赋值
            {
                // GenerateScale then replaces this value with StartPoint's position or with endp.
                MeasurementManager.Instance.OnLastMeasurePoint = eventData.position;
                MeasurementManager.Instance.GenerateScale();
               
            }
        }

        //当拖动Point到指定一行，触发按键重新生成在拖动点下方
        if (MeasurementManager.Instance.StartPoint.transform.position.y < Screen.height *0.2f)
        {
            // When StartPoint is below 20% of the screen height, for example under 384 pixels on a
            // 1920-pixel screen, CreatePoint moves to 244 above its anchor; otherwise it goes 144
            // below.
            MeasurementManager.Instance.CreatePoint.rectTransform().anchoredPosition = new Vector3(0,244,0);
        }else
        {
            MeasurementManager.Instance.CreatePoint.rectTransform().anchoredPosition = new Vector3(0,-144,0);
        }
       
    }
    /// <summary>
    ///  结束拖动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {       
        if (MeasurementManager.Instance.OnFirstMeasurePoint == null)
        {
            HouseCameraController.mouseMoveOn_Off = true;
        }
        UpdateMeasureButtonPosition(eventData);
    }


    private void Update()
    {
        // While a measurement is in progress the tape end is redrawn every frame, not only during
        // drags.
        if (MeasurementManager.Instance.OnFirstMeasurePoint != null)
        {
            MeasurementManager.Instance.GenerateScale();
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

        // If the pointer ray misses the button's plane, the button stays where it is, but
        // measurePointPosition is still refreshed.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(IconRectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            IconRectTransform.position = globalMousePos + vec;
        }
        // Converting to Vector2 drops z.
        measurePointPosition = IconRectTransform.position;
    }
    public Vector2 measurePointPosition;

}
