/*
 * Data model for a renovation plan. RenoData holds its own id, the house id and the list of
 * renovation objects. Each object has an id, parent ids naming the house elements it attaches to,
 * and a list of products. The slot, floor, wall and ceiling subclasses determine which loader
 * ARenoLoader.GetNewInstance builds. SlotRenoObject raises OnDataChanged, tagged with one of its
 * event-name constants, whenever its position, rotation, default size or size is set. The
 * parameterless constructors leave the collections null, while the Guid constructors create them.
 */
using System;
using System.Collections.Generic;
using FENVALIX.QJO.Components;
using UnityEngine;
using Newtonsoft.Json;

namespace FENVALIX.Renovation.Models
{
    public class RenoData
    {
        public Guid id;
        public Guid houseId;
        public List<ARenoObject> objectList;

        /// <summary>
        /// The setter never stores its value. Setting 0 or 1 leaves the version at 1, and any value
        /// above 1 throws NotSupportedException.
        /// </summary>
        public int version
        {
            get { return _version; }
            set
            {
                if (value > _version) {
                    throw new System.NotSupportedException("Unsupported reno data version");
                }
            }
        }
        private int _version = 1;

        /// <summary>
        /// objectList stays null here, so Add and Remove throw until the list is assigned.
        /// </summary>
        public RenoData(){}
        public RenoData(Guid houseId)
        {
            this.houseId = houseId;
            this.id = Guid.NewGuid();
            this.objectList = new List<ARenoObject>();
        }

        /// <summary>
        /// Duplicates are judged by id, so a different instance with an id already in the list is
        /// ignored.
        /// </summary>
        public void Add(ARenoObject renoObject)
        {
            if (objectList.Exists(ro => ro.id == renoObject.id))
            {
                return;
            }
            objectList.Add(renoObject);
        }

        public void Remove(ARenoObject renoObject)
        {
            if (!objectList.Exists(ro => ro.id == renoObject.id))
            {
                return;
            }
            objectList.Remove(renoObject);
        }
    }
    public abstract class ARenoObject
    {
        public Guid id { get; set; }
        /// <summary>
        /// Loaders look up the house controller or slot through the first entry only.
        /// </summary>
        public List<Guid> parentIds { get; set; }
        /// <summary>
        /// Loaders use only the first product: its DisplayName as a material name, or the product
        /// itself as the object to load into a slot.
        /// </summary>
        public List<IQJObject> products { get; set; }

        public event RenoEvents OnDataChanged;

        protected ARenoObject() { }

        protected ARenoObject(Guid guid)
        {
            this.id = guid;
            this.parentIds = new List<Guid>();
            this.products = new List<IQJObject>();
        }

        /// <summary>
        /// Raised with (eventName, args, sender); does nothing when there are no subscribers.
        /// </summary>
        protected virtual void SendDataChanged(string eventName, object args = null, object sender = null)
        {
            if (OnDataChanged == null)
            {
                return;
            }

            OnDataChanged(eventName, args, sender);
        }
    }

    public class SlotRenoObject : ARenoObject
    {
        public const string NAME = "SLOT_RENO_OBJECT";
        public const string POSITION_CHANGE_EVENT = "SLOT_RENO_OBJECT_position_change_event";
        public const string ROTATION_CHANGE_EVENT = "SLOT_RENO_OBJECT_rotation_change_event";
        public const string DEFAULT_SIZE_CHANGE_EVENT = "SLOT_RENO_OBJECT_default_size_change_event";
        public const string SIZE_CHANGE_EVENT = "SLOT_RENO_OBJECT_size_change_event";

        /// <summary>
        /// Backing fields, so every property setter can raise its change event after storing the
        /// value.
        /// </summary>
        private Vector3 _position;
        private Quaternion _rotation;
        private Vector3Int _defaultSize;
        private Vector3Int _size;

        public string categoryCode { get; private set; }
        public string subCategoryCode { get; private set; }
        public string slotCode { get; private set; }

        public Vector3 position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
                SendDataChanged(POSITION_CHANGE_EVENT, value, this);
            }
        }

        public Quaternion rotation
        {
            get
            {
                return this._rotation;
            }
            set
            {
                this._rotation = value;
                SendDataChanged(ROTATION_CHANGE_EVENT, value, this);
            }
        }

        public Vector3Int defaultSize
        {
            get
            {
                return this._defaultSize;
            }
            set
            {
                this._defaultSize = value;
                SendDataChanged(DEFAULT_SIZE_CHANGE_EVENT, value, this);
            }
        }

        public Vector3Int size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
                SendDataChanged(SIZE_CHANGE_EVENT, value, this);
            }
        }
        /// <summary>
        /// Derived from size and defaultSize, so it is left out of JSON and only its inputs are
        /// serialized.
        /// </summary>
        [JsonIgnore]
        public Vector3 scale
        {
            get
            {
                // With size (200,100,50) and defaultSize (100,100,0), scale is (2,1,1). An axis
                // whose default is 0 reports 1 instead of dividing by zero.
                var scale = (Vector3)size;
                for (var i = 0; i < 3; i++)
                {
                    if (defaultSize[i] == 0)
                    {
                        scale[i] = 1;
                    }
                    else
                    {
                        scale[i] = scale[i] / defaultSize[i];
                    }
                }
                return scale;
            }
            // With defaultSize (100,80,60) and value (1.5,1,0.333), size becomes (150,80,19),
            // since 59.98 is truncated. The assignment goes through the size setter, which raises
            // a single SIZE_CHANGE_EVENT.
            set
            {
                var size = defaultSize;
                for (var i = 0; i < 3; i++)
                {
                    size[i] = (int)(size[i] * value[i]);
                }
                this.size = size;
            }
        }
        
        public SlotRenoObject() : base() { }
        public SlotRenoObject(Guid newGuid) : base(newGuid) { }

        /// <summary>
        /// This is the only constructor that sets the three codes, and their setters are private.
        /// </summary>
        public SlotRenoObject(string categoryCode, string subCategoryCode, string slotCode) : base(Guid.NewGuid())
        {
            this.categoryCode = categoryCode;
            this.subCategoryCode = subCategoryCode;
            this.slotCode = slotCode;
        }
    }

    public class FloorRenoObject : ARenoObject
    {
        public FloorRenoObject() : base() { }
        public FloorRenoObject(Guid newGuid) : base(newGuid) { }
    }
    
    public class WallRenoObject : ARenoObject
    {
        public string direction;
        public WallRenoObject() : base() { }
        public WallRenoObject(Guid newGuid) : base(newGuid) { }
    }
    
    public class CeilingRenoObject : ARenoObject
    {
        public CeilingRenoObject() : base() { }
        public CeilingRenoObject(Guid newGuid) : base(newGuid) { }
    }
}
