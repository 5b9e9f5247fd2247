/*
 * A material group that is also a child component, adding a parent hash and its own type tag
 * "MaterialPart".
 */
using UnityEngine;

namespace FENVALIX.QJO.Components
{
    public class MaterialPart : MaterialGroup, IQJGroupable, IQJChildComponent
    {
        #region Constructors

        public MaterialPart() 
            : base()
        {
        }

        /// <summary>
        /// Both arguments are ignored; the object is built by MaterialGroup's parameterless
        /// constructor, so all values stay at their defaults.
        /// </summary>
        public MaterialPart(Transform slotTransform, Part parentPart) 
            : base()
        {
        }
        #endregion

        #region IQJObject
        public override string ComponentType { get { return "MaterialPart"; } set { } }
        #endregion

        #region IQJChildComponent
        /// <summary>
        /// Links this part to its owner by hash.
        /// </summary>
        public int ParentHash { get; set; }
        #endregion
    }
}
