/*
 * Base data types for house objects. ObjectWithGUID gives each object a Guid, set to a fresh one
 * by default, which is the only member it opts into JSON and the basis of equality. IModel adds a
 * name, the controller type to build for it, a parent id list and an OnDataChanged event that
 * controllers subscribe to. SizeRange holds a value with inclusive bounds.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FENVALIX.House
{
    public abstract class IModel : ObjectWithGUID
    {
        public const string PARENT_CHANGE_EVENT = "parent_change_event";

        protected List<System.Guid> _parentIdList;

        #region Public virtual variables

        public abstract string NAME { get; }

        /// <summary>
        /// Excluded from JSON; the controller type is code, not data.
        /// </summary>
        [JsonIgnore]
        public abstract Type ControllerType { get; }

        #endregion Public virtual variables

        #region Constructor

        /// <summary>
        /// Leaves the guid from the field initializer, which is a new random Guid per instance.
        /// </summary>
        public IModel()
        {
            _parentIdList = new List<Guid>();
        }

        /// <summary>
        /// Replaces the generated guid, for example when restoring a known object.
        /// </summary>
        public IModel(System.Guid guid)
        {
            this.guid = guid;
            _parentIdList = new List<Guid>();
        }

        #endregion Constructor

        public event HouseEvents OnDataChanged;

        /// <summary>
        /// Sender is always passed as null for data events.
        /// </summary>
        protected virtual void SendDataChanged(string eventName, object args = null)
        {
            if (OnDataChanged != null)
            {
                OnDataChanged(eventName, args, null);
            }
        }

        public virtual List<System.Guid> parentIdList
        {
            get { return _parentIdList; }
            // Only assigning a new list raises PARENT_CHANGE_EVENT, with that list as args. Adding
            // to or removing from the list returned by the getter raises nothing.
            set
            {
                _parentIdList = value;
                if(OnDataChanged != null)
                {
                    OnDataChanged(PARENT_CHANGE_EVENT, value, null);
                }
            }
        }
    }

    /// <summary>
    /// OptIn means only members marked JsonProperty are serialized; in this class that is just
    /// guid.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ObjectWithGUID : IEquatable<ObjectWithGUID>
    {
        [JsonProperty]
        public System.Guid guid = System.Guid.NewGuid();

        #region Helper

        /// <summary>
        /// Two objects are equal when their guids match, whatever their references; null compares
        /// unequal.
        /// </summary>
        public bool Equals(ObjectWithGUID other)
        {
            if (other == null) return false;
            if (this.guid == other.guid) return true;
            return false;
        }

        #endregion
    }

    [System.Serializable]
    public struct SizeRange : IComparable<SizeRange>
    {
        public int value;
        public int min;
        public int max;

        public SizeRange(int value, int min, int max)
        {
            this.value = value;
            this.min = min;
            this.max = max;
        }

        public SizeRange Clone()
        {
            return new SizeRange(value, min, max);
        }

        /// <summary>
        /// Orders by value only; min and max are ignored, so (5,0,10) and (5,1,9) compare as 0.
        /// </summary>
        public int CompareTo(SizeRange other)
        {
            if (value > other.value) return 1;
            if (value == other.value) return 0;
            return -1;
        }

        /// <summary>
        /// Both ends are inclusive: with min 10 and max 1005, 10 and 1005 pass, 1006 fails.
        /// </summary>
        public bool InRange(int size)
        {
            return size >= min && size <= max;
        }
    }
}
