/*
 * Turns the children of this object into a horizontal strip of screen-wide pages that the user
 * swipes through. Update lays out the pages and sets the drag limits every frame, dragging moves
 * the strip within those limits, and releasing it snaps to a page and dispatches "change" with the
 * page number.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using RALNOZA.Core.Manager;

public class GuideContent : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {

    /// <summary>
    /// The page number starts at 1 and is static, so every instance shares it and it keeps its
    /// value when the component is recreated.
    /// </summary>
    public static int currentShowIndex = 1;

    private float minX,maxX;
    private float offsetX;
    private float sensitivityX;//滑动敏感度,滑动超过此值才进行切换
    private RectTransform layerTrans;

    private GameObject parentTrans;//获取父物体的对象
    private bool flag=true;
    private void Awake()
    {
        //初始化，获取对象信息
        parentTrans = this.transform.parent.gameObject;
    }
    void Start () {
		// The grandparent's scale is used to convert each page's screen-wide spacing into local
		// units.
		layerTrans=parentTrans.transform.parent.gameObject.GetComponent<RectTransform>();
        QCMessageManager.instance.Dispatch("change", currentShowIndex, string.Empty);
    }
	
	void Update () {
        //调整自身结构信息
        (this.transform as RectTransform).pivot = new Vector2(0, 0.5f);//设置坐标轴为（0，0.5f）
        //调整子物体数据信息
        for (int i = 0; i < this.transform.childCount; i++)
        {
            (this.transform.GetChild(i) as RectTransform).sizeDelta = new Vector2(0, 0);
            (this.transform.GetChild(i) as RectTransform).anchoredPosition = new Vector2(i * (Screen.width / layerTrans.localScale.x), 0);
        }
        //计算X轴位移量，位移范围
        minX = -( this.transform.childCount-1) * Screen.width;
        maxX = 0;
        sensitivityX = Screen.width / 5;
    }
    //开始拖拽
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Storing the gap between the strip and the pointer keeps the grab point under the finger
        // while dragging.
        offsetX = this.transform.position.x - Input.mousePosition.x;
    }
    //拖拽中
    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = new Vector2(Input.mousePosition.x + offsetX, this.transform.position.y);
        //限制屏幕无限滑动
        if (this.transform.position.x <= minX)
        {
            this.transform.position = new Vector2(minX, this.transform.position.y);
        }
        else if (this.transform.position.x >= maxX)
        {
            this.transform.position = new Vector2(maxX, this.transform.position.y);
        }
    }
    //结束拖拽
    public void OnEndDrag(PointerEventData eventData)
    {
        //判断当前位置在当前索引值左边还是右边，然后切换索引值
        if (this.transform.position.x> GetLeftX())
        {
            currentShowIndex--;
        }
        else if (this.transform.position.x< GetRightX())
        {
            currentShowIndex++;
        }
        //开始滑动
        this.transform.DOMoveX(-(currentShowIndex - 1) * Screen.width, 0.2f);
        //调度消息
        QCMessageManager.instance.Dispatch("change", currentShowIndex, string.Empty);
    }
    private float GetLeftX()
    {
        return -((currentShowIndex-1) * Screen.width - sensitivityX);
    }
    private float GetRightX()
    {
        return -((currentShowIndex - 1) * Screen.width + sensitivityX);
    }
}
