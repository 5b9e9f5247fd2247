/*
 * Logs each UGUI pointer and drag event on its GameObject. It also turns off
 * HouseCameraController.mouseMoveOn_Off while a pointer is held down on this element, so camera
 * mouse control pauses during the press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUICallBack : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler

{

    public void OnPointerEnter(PointerEventData eventData)

    {

        Debug.Log("鼠标划入");

    }



    public void OnPointerExit(PointerEventData eventData)

    {

        Debug.Log("鼠标离开");

    }



    public void OnPointerDown(PointerEventData eventData)

    {

        Debug.Log("鼠标按下");
        // The flag is accessed through the type, so a press on any object carrying this script
        // turns it off for everyone.
        HouseCameraController.mouseMoveOn_Off = false;
    }



    public void OnPointerUp(PointerEventData eventData)

    {
	    Debug.Log("鼠标抬起");
	    // Unity sends pointer-up to the object that received the down, so the flag is restored
	    // even if the pointer left the element first.
	    HouseCameraController.mouseMoveOn_Off = true;

    }



    public void OnPointerClick(PointerEventData eventData)

    {

        Debug.Log("鼠标点击");

    }



    public void OnBeginDrag(PointerEventData eventData)

    {

        Debug.Log("开始拖拽");

    }



    public void OnDrag(PointerEventData eventData)

    {

        Debug.Log("拖拽中");

    }



    public void OnEndDrag(PointerEventData eventData)

    {

        Debug.Log("拖拽完成");

    }
}
