/*
 * A test driver that places a door, window, L window or wall hole on whatever collider the click
 * ray hits, and logs room and house-bounds data. Each placement creates the controller and routes
 * its events to HandleOpeningEvent. It then moves the opening with a container position event and
 * attaches it to the hit wall with an end-drag event; the L window replays a whole drag sequence
 * instead. Finally it reparents the view under the hit object's parent. A selected opening can be
 * resized with Ctrl and the arrow keys, or removed with Delete.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using FENVALIX.House;

  public class TestOpening : MonoBehaviour {
    private IOpening currentSelectedOpening;
    private Ray ray;
    private RaycastHit hit;
    public Material material;

    private void Start() {
      HouseDataManager.instance.OnHouseLoad += InitEvents;
    }

    private void Update() {
      if (Input.GetMouseButtonDown(0)) {
        var Raypos = Input.mousePosition;
        ray = Camera.main.ScreenPointToRay(Raypos);
        // Raycast returns false on a miss, so a click on empty space places nothing and prints
        // nothing.
        if (Physics.Raycast(ray, out hit)) {
          Debug.DrawLine(ray.origin, hit.point, Color.green);

          if (Input.GetKey(KeyCode.Alpha5)) {
            AddNewDoor(hit.point, hit.transform);
          } else if (Input.GetKey(KeyCode.Alpha6)) {
            AddNewWindow(hit.point, hit.transform);
          } else if (Input.GetKey(KeyCode.Alpha7)) {
            AddNewLWindow(hit.point, hit.transform);
          } else if (Input.GetKey(KeyCode.Alpha8)) {
            AddNewWallHole(hit.point, hit.transform);
          }

          // Runs for every hit, whatever key is held, and prints the room id at the hit object and
          // the id of the center, joined by a colon.
          print(HouseManager.instance.GetRoomIdOfLocation(hit.transform) + ":" + HouseManager.instance.GetRoomIdOfCenter());
        }
      } else if (currentSelectedOpening != null) {
        if (Input.GetKey(KeyCode.LeftControl)) {
          if (Input.GetKey(KeyCode.LeftArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size -= new Vector3(0.02f, 0, 0.0f);
          } else if (Input.GetKey(KeyCode.RightArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size += new Vector3(0.02f, 0, 0);
          } else if (Input.GetKey(KeyCode.UpArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size += new Vector3(0, 0.02f, 0.0f);
          } else if (Input.GetKey(KeyCode.DownArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size -= new Vector3(0, 0.022f, 0.0f);
          }
        } else if (Input.GetKeyDown(KeyCode.Delete)) {
          currentSelectedOpening.Delete();
          currentSelectedOpening = null;
        }
      }

      // This check sits outside the click and selection chain, so pressing Z on any frame dumps
      // every room model's fields and the house bounds.
      if (Input.GetKeyDown(KeyCode.Z)) {
        for (int i = 0; i < HouseManager.instance.roomModel.Count; i++) {
          print("type"+i+":" + HouseManager.instance.roomModel[i]._childrenIdDic.Count);
          print("position" + i + ":" + HouseManager.instance.roomModel[i].position);
          print("parentId" + i + ":" + HouseManager.instance.roomModel[i].parentId);
          print("displayName" + i + ":" + HouseManager.instance.roomModel[i].displayName);
          print("areaOuterSize" + i + ":" + HouseManager.instance.roomModel[i].areaOuterSize);
          print("areaMiddleSize" + i + ":" + HouseManager.instance.roomModel[i].areaMiddleSize);
          print("areaInnerSize" + i + ":" + HouseManager.instance.roomModel[i].areaInnerSize);
          print("center" + i + ":" + HouseManager.instance.roomModel[i].position);
          print("roomModel_guid" + i + ":" + HouseManager.instance.roomModel[i].guid);
        }
        print(HouseHelper.GetBounds().center);
        print(HouseHelper.GetBounds().extents);
        print(HouseHelper.GetBounds().size);
        print(HouseHelper.GetBounds().max);
        print(HouseHelper.GetBounds().min);
      }
    }

    private void AddNewDoor(Vector3 position, Transform Doorpos) {
      Door controller = IHouseContainer.CreateWithSlot<Door>(
        new DoorModel(System.Guid.NewGuid(), Vector3.zero, position, Doorpos.forward),
        new SlotModel(
          System.Guid.NewGuid(), "FENVALIX/Prefabs/Door/Door_A", new SizeRange(900, 800, 1000), new SizeRange(200, 200, 200), new SizeRange(2150, 2150, 2150), null
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
      // The new position keeps the hit point's x, fixes y at 0 and takes z from the hit object's
      // own position rather than the hit point. For example, a hit at (3, 1.2, 4.9) on a wall
      // whose transform sits at z 5 gives (3, 0, 5).
      controller.HandleDataEvent("container_position_change_event", new Vector3(position.x, 0, Doorpos.position.z));
      // The hit object must carry a WallView, whose Wall controller is passed with the end-drag
      // event. On a collider without one, GetComponent gives null and this call throws.
      controller.HandleViewEvent("end_drag_event", Doorpos.GetComponent<WallView>().GetController<Wall>(), controller);
      // Afterwards the view sits under the same parent as the hit wall.
      controller.GetView<IView>().transform.SetParent(Doorpos.parent);
    }

    /// <summary>
    /// Follows the same steps as AddNewDoor, with a window prefab and y fixed at 1.
    /// </summary>
    private void AddNewWindow(Vector3 position,Transform Windowpos) {
      Window controller = IHouseContainer.CreateWithSlot<Window>(
        new WindowModel(System.Guid.NewGuid(), Vector3.zero, position, Windowpos.forward, 1f),
        new SlotModel(
          System.Guid.NewGuid(), "FENVALIX/Prefabs/Window/Window_B", new SizeRange(1200, 1100, 1300), new SizeRange(200, 200, 200), new SizeRange(1500, 1400, 1600), "B"
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
      controller.HandleDataEvent ("container_position_change_event", new Vector3 (position.x, 1f, Windowpos.position.z));
      controller.HandleViewEvent("end_drag_event", Windowpos.GetComponent<WallView>().GetController<Wall>(), controller);
      controller.GetView<IView>().transform.SetParent(Windowpos.parent);
    }

    private void AddNewLWindow(Vector3 position ,Transform LWindowpos) {
      LWindow controller = IHouseContainer.CreateWithSlot<LWindow>(
        new LWindowModel(System.Guid.NewGuid(), Vector3.zero, position, LWindowpos.forward, 1f),
        new LSlotModel(
          System.Guid.NewGuid(), "FENVALIX/Prefabs/L_Window/L_Window_B", new Vector2Int(200, 200), new SizeRange(1200, 1000, 1500), new SizeRange(600, 400, 900), new SizeRange(1500, 1200, 1600), "B"
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
      controller.HandleDataEvent("container_position_change_event", new Vector3(position.x, 1, LWindowpos.position.z));
      // Instead of sending an end-drag event, this replays begin, drag and end on the L window's
      // view. The walls come from DoDrag of its DragOnTheWallCornerBehavior, and the as-cast gives
      // null when that result is not a Wall array.
      controller.GetView<LWindowView>().OnBeginDrag(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
      controller.GetView<LWindowView>().OnDragHandling((controller.GetView<LWindowView>().GetDragBehavior<DragOnTheWallCornerBehavior>().DoDrag()) as Wall[]);
      controller.GetView<LWindowView>().OnEndDrag(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
      controller.GetView<IView>().transform.SetParent(LWindowpos.parent);
    }

    private void AddNewWallHole (Vector3 position, Transform WallHolepos) {
      WallHole controller = IHouseContainer.CreateWithSlot<WallHole>(
        new WallHoleModel(System.Guid.NewGuid(), Vector3.zero, position, WallHolepos.forward, 0.5f),
        new SlotModel(
          System.Guid.NewGuid(), string.Empty, new SizeRange(1000, 500, 1500), new SizeRange(200, 200, 200), new SizeRange(1000, 500, 1500), null
        )
      );

      // The wall hole is highlighted as soon as it is created, before its events are wired.
      controller.ToggleHighlight(true);
      controller.OnControllerEvent += this.HandleOpeningEvent;
      // Wall holes are placed with y fixed at 0.5, and x and z are taken as for the door.
      controller.HandleDataEvent("container_position_change_event", new Vector3(position.x, 0.5f, WallHolepos.position.z));
      controller.HandleViewEvent("end_drag_event", WallHolepos.GetComponent<WallView>().GetController<Wall>(), controller);
      controller.GetView<IView>().transform.SetParent(WallHolepos.parent);
    }

    /// <summary>
    /// Both cases read the result of the cast in the log, so the sender must be an IOpening;
    /// deselect clears the selection whoever sent it.
    /// </summary>
    private void HandleOpeningEvent (string eventName, object args, object sender) {
      switch (eventName) {
        case "select_event":
          this.currentSelectedOpening = sender as IOpening;
          Debug.Log($"{this.currentSelectedOpening.GetModel<IOpeningModel>().NAME} id: {this.currentSelectedOpening.GetModel<IOpeningModel>().guid} is selected");
          break;
        case "deselect_event":
          this.currentSelectedOpening = sender as IOpening;
          Debug.Log($"{this.currentSelectedOpening.GetModel<IOpeningModel>().NAME} id: {this.currentSelectedOpening.GetModel<IOpeningModel>().guid} is deselected");
          this.currentSelectedOpening = null;
          break;
      }
    }

    /// <summary>
    /// Subscribed to the house load event in Start, this hooks every opening controller the house
    /// holds at that moment.
    /// </summary>
    private void InitEvents() {
      List<IOpening> controllers = House.instance.GetControllers<IOpening>();

      foreach (IOpening controller in controllers) {
        controller.OnControllerEvent += this.HandleOpeningEvent;
      }
    }
  }
