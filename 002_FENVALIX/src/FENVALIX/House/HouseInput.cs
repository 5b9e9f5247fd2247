/*
 * Keeps a list of selected GameObjects and notifies them through Unity's select and deselect event
 * handlers whenever that list changes. A lazily created singleton is the access point, and a left
 * click that is not over a UI element clears the selection. While isDragging is set, the set, add
 * and unselect methods return at once, but ClearAllSelection still runs.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections.Generic;

namespace FENVALIX.House
{

	public class HouseInput : MonoBehaviour
	{
		private static HouseInput _instance;
		public static HouseInput instance {
			get{
				if(_instance == null){
					// On first access with no instance, a new GameObject carrying this component
					// is created.
					_instance = new GameObject("HouseInput").AddComponent<HouseInput>();
				}
				return _instance;
			}
		}
		public bool isDragging{ get; set; }

		private List<GameObject> selectedObjects = new List<GameObject>();

		public void Update(){
			if(Input.GetMouseButtonDown(0)){
				if(! EventSystem.current.IsPointerOverGameObject()){
					SetSelectedGameObject(null);
				}
			}
		}


		public bool AlreadySelecting(){
			return selectedObjects.Count > 0;
		}

		public bool IsSelected(GameObject obj){
			return selectedObjects.Contains(obj);
		}
		
		public void SetSelectedGameObject(GameObject selected, PointerEventData pointer = null){
			if(isDragging)
				return;

			// Without left shift, every other selected object gets a deselect event and the list
			// is emptied. The clicked object gets no deselect here, so it is re-added below and
			// sent select again. With shift held, the call toggles the clicked object in or out of
			// the current selection.
			if( !Input.GetKey(KeyCode.LeftShift) ){
				for(int i = 0; i < selectedObjects.Count; i ++){
					if(selectedObjects[i] == selected)
						continue;
					ExecuteEvents.Execute(selectedObjects[i],pointer,ExecuteEvents.deselectHandler);
				}
				selectedObjects.Clear();
			}

			if(selected == null){
				return;
			}

			if( selectedObjects.Contains(selected)){
				selectedObjects.Remove(selected);
				ExecuteEvents.Execute(selected,pointer,ExecuteEvents.deselectHandler);
			}else{
				selectedObjects.Add(selected);
				ExecuteEvents.Execute(selected,pointer,ExecuteEvents.selectHandler);
			}
		}


		public void AddSelectedGameObject(GameObject selected, PointerEventData pointer = null, bool sendEvent = true){
			if(isDragging)
				return;
			if(selected == null){
				return;
			}

			// Duplicates are ignored, so select is sent at most once per object; passing sendEvent
			// as false adds the object silently.
			if( !selectedObjects.Contains(selected)){
				selectedObjects.Add(selected);
				if(sendEvent)
					ExecuteEvents.Execute(selected,pointer,ExecuteEvents.selectHandler);
			}
		}

		public void UnselectGameObject(GameObject selected, PointerEventData pointer = null){
			if(isDragging)
				return;
			if(selected == null){
				return;
			}

			if( selectedObjects.Contains(selected)){
				selectedObjects.Remove(selected);
				ExecuteEvents.Execute(selected,pointer,ExecuteEvents.deselectHandler);
			}
		}

		public void ClearAllSelection(PointerEventData pointer = null){
			for(int i = 0; i < selectedObjects.Count; i ++){
				ExecuteEvents.Execute(selectedObjects[i],pointer,ExecuteEvents.deselectHandler);
			}
			selectedObjects.Clear();
		}
		
		public List<T> GetSelectedByType<T>() where T : MonoBehaviour{
			// Returns null rather than an empty list when nothing is selected or when no selected
			// object has a T component.
			if(selectedObjects.Count == 0)
				return null;
			List<T> selectedType = new List<T>();
			for(int i = 0; i < selectedObjects.Count;i ++){
				T comp = selectedObjects[i].GetComponent<T>();
				if(comp == null)
					continue;
				selectedType.Add(comp);
			}
			
			if(selectedType.Count == 0)
				return null;
			
			return selectedType;
		}

	}
}
