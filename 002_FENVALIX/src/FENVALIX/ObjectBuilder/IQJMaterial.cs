/*
 * Holds a list of material names for a material holder in the object builder, and wraps a name in
 * a new MaterialComponent whenever a component is asked for, so the stored state is names rather
 * than component objects. Two names pick from that list: the active one and the default one. When
 * either is empty, the getters fall back to the other and then to the first name. AddComponent and
 * RemoveComponent edit the list first and then report the change to the main component, so its
 * group bookkeeping stays in step. Subclasses supply DeleteGroup and may widen GetSubComponents
 * beyond the "Material" key.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FENVALIX.ObjectBuilder
{
    //when add or remove items on the material holders, it should call MainComponent's AddMaterialToGroup or DeleteMaterialFromGroup.
    public abstract class IQJMaterial : BaseQJOComponent, IQJGroup
    {
        #region Variables

        /// <summary>
        /// Both fields are JsonRequired, so Json.NET rejects input that lacks them. AddComponent
        /// refuses duplicates, so the name list holds each name once when it is filled through that
        /// method.
        /// </summary>
        [JsonRequired] public string defaultMatName = string.Empty;
        [JsonRequired] public List<string> matNames = new List<string>();

        /// <summary>
        /// Not serialized, so after loading the lock starts as false. activeMatName below is saved
        /// but, unlike the two fields above, may be missing from the input.
        /// </summary>
        [JsonIgnore] protected bool isLockColor = false;
        public string activeMatName = string.Empty;

        #endregion

        #region Abstraction

        /// <summary>
        /// Delete this material holder and all sub materials. Calling MainObject's RemoveMaterialFromGroup.
        /// </summary>
        public abstract bool DeleteGroup();

        #endregion

        #region Color Locker

        /// <summary>
        /// Is this material's sub materials locking other's color when color is being randomized?
        /// </summary>
        [JsonIgnore]
        public bool IsLockColor
        {
            get { return isLockColor; }
            set { isLockColor = value; }
        }

        #endregion

        #region Component Methods

        // 获取默认的Mat
        public IQJObject GetDefaultComponent()
        {
            // The fallback order is default, then active, then the first name. Example: default
            // "", active "M2" and names [M1, M2] write "M2" into defaultMatName and return a
            // component for M2. With both names empty it returns M1 but leaves defaultMatName
            // empty, and with no names at all it returns null.
            if (string.IsNullOrEmpty(defaultMatName))
            {
                defaultMatName = activeMatName;
            }
            var name = GetMatNameByString(defaultMatName);
            return GetMatCompByName(name);
        }

        // 获取当前的 
        public IQJObject GetActiveComponent()
        {
            // This mirrors GetDefaultComponent: an empty active name is filled from the default
            // name, so reading the active component can change activeMatName as a side effect.
            if (string.IsNullOrEmpty(activeMatName))
            {
                activeMatName = defaultMatName;
            }
            var name = GetMatNameByString(activeMatName);
            return GetMatCompByName(name);
        }
        /// <summary>
        /// Falls back to the first stored name only when the input is empty. A non-empty input is
        /// returned even if matNames does not hold it.
        /// </summary>
        private string GetMatNameByString(string input)
        {
            if (string.IsNullOrEmpty(input) && matNames.Count > 0)
                return matNames[0];
            else
                return input;
        }

        // 根据mat的名字获取 MaterialComponent 
        private MaterialComponent GetMatCompByName(string name)
        {
            // Each call builds a new MaterialComponent tied to this holder and the main component.
            // An empty name yields null instead.
            return string.IsNullOrEmpty(name) ? null : new MaterialComponent(name, this, this.mainC);
        }

        /// <summary>
        /// Get Material by index.
        /// </summary>
        /// <param name="index">index in matNames</param>
        public IQJObject GetComponentByIndex(int index)
        {
            // A negative index or a null list gives null. An index past the end makes the list
            // indexer throw, and the empty catch turns that into null as well.
            if (index > -1 && matNames != null)
            {
                try
                {
                    string matName = matNames[index];
                    return GetMatCompByName(matName);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

		// 设置当前的mat
		public void SetActiveComponent(IQJObject c)
		{
			// Null clears the active name. The cast below then yields null, so nothing else
			// changes and the getter falls back to the default.
			if (c == null)
			{
				activeMatName = string.Empty;
			}
			var matComp = (c as MaterialComponent);
			// Only a MaterialComponent whose name is already stored can become active. Any other
			// object leaves the active name unchanged.
			if (matComp != null)
				if (matNames.Contains(matComp.MatName))
				{
					activeMatName = matComp.MatName;
				}
		}

		/// <summary>
		/// Set current mat to new material by mat name.
		/// </summary>
		/// <param name="matName">matName that user wants. If not exists in material holder, nothing happens.</param>
		public void SetActiveComponent(string matName = "")
		{
			// With the default argument, this changes something only if the list holds an empty
			// string.
			if (matNames.Contains(matName))
			{
				activeMatName = matName;
			}
		}

		/// <summary>
		/// Follows the same rules as SetActiveComponent(IQJObject), applied to the default name.
		/// </summary>
		public void SetDefaultComponent(IQJObject c)
		{
			if (c == null)
			{
				defaultMatName = string.Empty;
			}
			var matComp = (c as MaterialComponent);
			if (matComp != null)
				if (matNames.Contains(matComp.MatName))
				{
					defaultMatName = matComp.MatName;
				}
		}

		/// <summary>
		/// Get material index. If not found, return -1.
		/// </summary>
		/// <param name="c">Material to find.</param>
		/// <returns>Material's index in material holder's matNames[].</returns>
		public int GetIndexOfComponent(IQJObject c)
        {
            // Compares against DisplayName rather than MatName and returns the first match. For
            // example, names [M1, M2] and a component displayed as "M2" give 1.
            if (c != null && matNames != null)
            {
                for (int i = 0; i < matNames.Count; i++)
                {
                    if (c.DisplayName == matNames[i])
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        #endregion

        #region FSM Interface Methods

        /// <summary>
        /// c must not be null, because ComponentType is read before any check. Returns false for
        /// other component types, for non-MaterialComponent objects and for names already held.
        /// Otherwise the name is appended and made active, and only then is it reported to the main
        /// component.
        /// </summary>
        public virtual bool AddComponent(IQJObject c)
        {
            if(c.ComponentType == "Material")
            {
                var mat = c as MaterialComponent;
                if (mat == null)
                {
                    return false;
                }
                else if (matNames.Contains(mat.MatName))
                {
                    return false;
                }
                else
                {
                    matNames.Add(mat.MatName);
                    activeMatName = mat.MatName;
                    mainC.AddMaterialToGroup(mat, this);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// c must not be null. Active or default names that match the removed one are cleared so
        /// the getters fall back to the remaining names: removing the active M1 from [M1, M2], with
        /// an empty default, makes GetActiveComponent return M2.
        /// </summary>
        public virtual bool RemoveComponent(IQJObject c)
        {
            if (c.ComponentType == "Material")
            {
                var mat = c as MaterialComponent;
                if (mat == null)
                {
                    return false;
                }
                else if (!matNames.Contains(mat.MatName))
                {
                    return false;
                }
                else
                {
                    matNames.Remove(mat.MatName);
                    if (activeMatName == mat.MatName)
                    {
                        activeMatName = string.Empty;
                    }
                    if (defaultMatName == mat.MatName)
                    {
                        defaultMatName = string.Empty;
                    }
                    mainC.RemoveMaterialFromGroup(mat, this);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        public virtual void RemoveAllExistingMaterials(IQJMainObject context)
        {
            // Assigns a new empty list instead of clearing the old one, so a list reference taken
            // earlier keeps its names. The active and default names are left as they are.
            matNames = new List<string>();
        }

        /// <summary>
        /// True when at least one sub-component of that key meets the condition (any, with no
        /// condition).
        /// </summary>
        public virtual bool Contains(string componentKey, Predicate<IQJObject> condition)
        {
            // An unknown key makes GetSubComponents return null, which counts as not contained.
            List<IQJObject> components = GetSubComponents(componentKey, condition);
            return components != null && components.Count > 0;
        }

        public virtual List<IQJObject> GetSubComponents(string componentKey)
        {
            // Only "Material" is known here, and any other key returns null. The filtered overload
            // and Contains both accept that null.
            switch (componentKey)
            {
                case "Material":
                    return matNames.ConvertAll(x => new MaterialComponent(x, this, mainC) as IQJObject);
                default:
                    return null;
            }
        }

        public List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition)
        {
            // Without a condition, the result matches the one-argument overload, including null
            // for an unknown key. With a condition, an unknown key gives an empty list instead.
            if (condition == null)
            {
                if(componentKey == "Material")
                {
                    return matNames.ConvertAll(x => new MaterialComponent(x, this, mainC) as IQJObject);
                }
                else
                {
                    return GetSubComponents(componentKey);
                }
            }

            var retList = new List<IQJObject>();
            var source = GetSubComponents(componentKey);
            if (source != null)
            {
                foreach (var item in source)
                {
                    if (condition(item))
                    {
                        retList.Add(item);
                    }
                }
            }

            return retList;
        }

        #endregion
    }
}
