/*
 * Shows one SlotRenoObject in the scene and lets the user select and drag it. Init places the
 * object, loads its prefab from Resources by category and subcategory code, fits a BoxCollider
 * around the result and picks a drag behavior. After that, model change events move, rotate or
 * rescale the view. A double left click selects the object through HouseInput, and a drag can only
 * start once it is selected. Update drives the drag each frame, and ending a drag writes the
 * position back to the model.
 */
using HighlightingSystem;
using FENVALIX.Renovation.Models;
using FENVALIX.Renovation.Utility;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.Renovation
{
    /// <summary>
    /// The pointer, select and drag handlers are implemented explicitly under EventSystems
    /// interface names, so House.ISelectable and House.IDraggable must extend those interfaces.
    /// </summary>
    public class SlotRenoView : MonoBehaviour, House.ISelectable, House.IDraggable
    {
        public SlotRenoObject model { get; private set; }
        public GameObject slotPrefab { get; private set; }

        // Related Component
        BoxCollider _collider;
        Highlighter _highlighter;

        // Override Behaviour
        bool _isDragging;
        House.IDragBehavior _dragBehavior;

        bool _isSelectable = true;
        bool _isDraggable = true;

        void Awake()
        {
            // Added in Awake so the highlighter exists before any select event arrives.
            _highlighter = gameObject.AddComponent<Highlighter>();
            _highlighter.overlay = true;
        }

        public void Init( SlotRenoObject slotRenoObject )
        {
            model = slotRenoObject;
            slotRenoObject.OnDataChanged += HandleDataChanged;

            transform.SetPositionAndRotation( slotRenoObject.position, slotRenoObject.rotation );

            // Load Model
            string slotPrefabPath = string.Format( "FENVALIX/Renovation/Prefab/{0}/{0}_{1}", slotRenoObject.categoryCode, slotRenoObject.subCategoryCode );
            GameObject prefab = Resources.Load<GameObject>( slotPrefabPath );
            slotPrefab = Instantiate( prefab, transform.position, transform.rotation, transform );
            slotPrefab.transform.localScale = slotRenoObject.scale;

            // Seeded at the object's position rather than the default world origin before it is
            // passed to RenoSceneHelper.GetBounds with this transform.
            Bounds bounds = new Bounds();
            bounds.center = transform.position;
            RenoSceneHelper.GetBounds( ref bounds, transform );
            _collider = gameObject.AddComponent<BoxCollider>();
            // A collider center is local, so the world center is converted into this object's space.
            _collider.center = transform.InverseTransformPoint( bounds.center );
            _collider.size = bounds.size;

            // Set Drag Behavior
            uint[] attachTypes = Temporary.FakeRenovationServer.instance.GetAttachTypes( slotRenoObject.categoryCode, slotRenoObject.subCategoryCode );
            // With no attach types the drag behavior stays null, and OnBeginDrag and Update then
            // skip dragging. Only the first entry is read, and any value other than 2 also falls
            // back to floor dragging.
            if ( attachTypes != null )
            {
                uint attachType = attachTypes[0];
                switch ( attachType )
                {
                    case 2u:    // 2u is attach type: AttachTypeFloor
                        _dragBehavior = new House.DragOnTheFloorBehavior( transform );
                        break;
                    default:
                        Debug.LogWarningFormat( "Attach type {0} is not yet handled... \nFall back to drag on the floor behavior...", attachTypes[0] );
                        _dragBehavior = new House.DragOnTheFloorBehavior( transform );
                        break;
                }
            }
            
        }

        void Update()
        {
            if ( _isDragging && _dragBehavior != null )
            {
                _dragBehavior.DoDrag();
            }
        }

        private void HandleDataChanged( string eventName, object args = null, object sender = null )
        {
            switch ( eventName )
            {
                case "SLOT_RENO_OBJECT_position_change_event":
                    // The payload type depends on the event: a Vector3 for position and a
                    // Quaternion for rotation.
                    transform.position = (Vector3)args;
                    break;
                case "SLOT_RENO_OBJECT_rotation_change_event":
                    transform.rotation = (Quaternion)args;
                    break;
                case "SLOT_RENO_OBJECT_default_size_change_event":
                case "SLOT_RENO_OBJECT_size_change_event":
                    // Size events read the scale from the sender instead of from args.
                    slotPrefab.transform.localScale = ((SlotRenoObject)sender).scale;
                    break;
            }
        }


        #region Implementation of House.ISelectable
        void House.ISelectable.SetIsSelectable( bool enabled )
        {
            _isSelectable = enabled;
        }
        bool House.ISelectable.IsSelectable()
        {
            return _isSelectable;
        }

        int House.ISelectable.MinimumClickCount()
        {
            // Requires a double click: OnPointerUp ignores a clickCount of 1 because 1 < 2.
            return 2;
        }

        #endregion

        #region Implementation of UnityEngine.EventSystems
        /// <summary>
        /// Empty, but implementing it makes this object the press target, so the EventSystem
        /// delivers the matching pointer-up here.
        /// </summary>
        void IPointerDownHandler.OnPointerDown( PointerEventData eventData )
        {
        }

        void IPointerUpHandler.OnPointerUp( PointerEventData eventData )
        {
            if ( !_isSelectable || eventData.button != PointerEventData.InputButton.Left || eventData.clickCount < ( (House.ISelectable)this ).MinimumClickCount() )
            {
                return;
            }

            House.HouseInput.instance.SetSelectedGameObject( gameObject, eventData );
        }

        void ISelectHandler.OnSelect( BaseEventData eventData )
        {
            // The highlight stays on while the object is selected and is switched off on deselect.
            _highlighter.ConstantOn( 0.25f );
        }

        void IDeselectHandler.OnDeselect( BaseEventData eventData )
        {
            _highlighter.ConstantOff( 0.25f );
        }
        #endregion


        #region Implementation of House.IDraggable
        void House.IDraggable.SetIsDraggable( bool enabled )
        {
            _isDraggable = enabled;
        }

        void IBeginDragHandler.OnBeginDrag( PointerEventData eventData )
        {
            // A drag needs a prior selection, so the object must be double-clicked before it can
            // be moved.
            if ( !_isDraggable || _dragBehavior == null || !House.HouseInput.instance.IsSelected( gameObject ) || eventData.button != PointerEventData.InputButton.Left )
            {
                return;
            }

            _isDragging = true;
            _dragBehavior.BeginDrag();
        }

        void IDragHandler.OnDrag( PointerEventData eventData )
        {
            if ( !_isDraggable )
            {
                return;
            }

            // Already handle this in Update
        }

        void IEndDragHandler.OnEndDrag( PointerEventData eventData )
        {
            if ( !_isDraggable )
            {
                return;
            }

            // Clearing the flag stops the per-frame DoDrag calls in Update.
            _isDragging = false;

            if ( _dragBehavior != null )
            {
                _dragBehavior.EndDrag();
            }
            // The new position is copied back to the model once, at the end of the drag.
            model.position = transform.position;
        }

        #endregion
    }
}
