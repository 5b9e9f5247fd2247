using FENVALIX.QJO.Components;
using FENVALIX.QJO.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FENVALIX.QJO.Utility
{
    /// <summary>
    /// This class is used to build QJO is a very recursive way.
    /// </summary>
    public class QJOAssembler : IDisposable
    {
        #region Class Members
        private string _error = string.Empty;
        private MonoBehaviour _mono;
        private Transform _parent;
        private Transform _result;
        private Dictionary<string, Object> _data;
        #endregion

        #region QJOBuilder Members
        private Part _part;
        private QJOReader _reader;
        #endregion

        #region Private members
        private float _progress;
        private int _steps;
        private int _stepIndex;
        /// <summary>
        /// Compile-time constant set to false.
        /// </summary>
        private const bool SHOW_DEBUG_LOGS = false;
        #endregion

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="context">The QJO component</param>
        /// <param name="parent">Position of the object in unity, root object can be null</param>
        /// <param name="data">Assets dictionary</param>
        /// <param name="mono">MonoBehavior, eventually creates no memory leaks</param>
        public QJOAssembler(QJObject context, Transform parent, Dictionary<string, Object> data, MonoBehaviour mono)
        {
            _part = context;
            _reader = new QJOReader(context);
            _parent = parent;
            _data = data;
            _mono = mono;
        }

        /// <summary>
        /// Constructor that allow new FENVALIX.QJO.ObjectReader during sub-slots recursion
        /// </summary>
        /// <param name="part">Part instance to assemble</param>
        /// <param name="reader">Current FENVALIX.QJO.ObjectReader</param>
        /// <param name="parent">Position of the object in unity, root object can be null</param>
        /// <param name="data">Assets dictionary</param>
        /// <param name="mono">MonoBehavior, eventually creates no memory leaks</param>
        public QJOAssembler(Part part, QJOReader reader, Transform parent, Dictionary<string, Object> data, MonoBehaviour mono)
        {
            _part = part;
            _reader = reader;
            _parent = parent;
            _data = data;
            _mono = mono;
        }

        /// <summary>
        /// Name of the root node
        /// </summary>
        public string Name
        {
            get
            {
                return _part.DisplayName;
            }
        }

        /// <summary>
        /// Errors? some shit happened?
        /// </summary>
        public string Error
        {
            get
            {
                return _error;
            }
        }

        /// <summary>
        /// Return a qick status update, very stupid implementation
        /// </summary>
        public float Progress
        {
            get
            {
                return _progress;
            }
        }

        /// <summary>
        /// Return the part root node
        /// </summary>
        public Transform Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// Log info
        /// </summary>
        private string LOG_TAG
        {
            get
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Start sync coroutine to build model in the scene
        /// </summary>
        public void Execute()
        {
            // Returns immediately. Completion is visible only when Progress reaches 1.
            _mono.StartCoroutine(ExecuteCoroutine());
        }

        /// <summary>
        /// Macro coroutine
        /// </summary>
        /// <returns></returns>
        public IEnumerator ExecuteCoroutine()
        {
            if (_part != null)
            {
                //Cleanup all tagged children of parent
                if (_parent != null)
                foreach (Transform child in _parent)
                {
                    // Only objects tagged by an earlier assembly are removed, so other children of
                    // the parent are kept.
                    if (child.GetComponent<QJOSceneTag>() != null)
                    {
                        Object.Destroy(child.gameObject);
                    }
                }

                //Retrieve part asset
                GameObject mainAsset = RetrievePartAssetFromData(_part.TemplateName);

                if (mainAsset != null)
                {
                    List<IQJObject> mpObjs = _reader.GetComponentsOfTypes(QJComponentType.MATERIAL_PART, QJComponentType.MATERIAL_GROUP);
                    List<IQJObject> slotObjs = _reader.GetComponentsOfTypes(QJComponentType.SLOT, QJComponentType.SLOT_GROUP);

                    if (mpObjs != null)
                    {
                        _steps += mpObjs.Count;
                    }
                    if (slotObjs != null)
                    {
                        _steps += slotObjs.Count;
                    }

                    // If both lists are null or empty, _steps is 0 and ratio becomes infinity. The
                    // step updates then produce infinite or NaN progress.
                    float ratio = 1f / _steps;

                    // The part must exist before materials and slots, because both search inside
                    // _result.
                    _result = InstantiateIQPartInScene(mainAsset).transform;

                    if (mpObjs != null)
                    {
                        yield return ApplyMaterials(mpObjs, _result, ratio);
                    }

                    if (slotObjs != null)
                    {
                        // Materials go first, so sub-parts attached afterwards are not overwritten
                        // by them.
                        yield return AttachSubParts(slotObjs, _result, ratio);
                    }

                    // Every Light under the parent is switched off, including those in the newly
                    // attached sub-parts.
                    Light[] lights = (_parent != null ? _parent : _result).GetComponentsInChildren<Light>();
                    foreach (Light l in lights)
                    {
                        l.enabled = false;
                    }
                }
                else
                {
                    _error = "Unable to RetrievePartAssetFromData to assemble the part.";
                }
            }
            else
            {
                _error = "Unable to Assemble a null context.";
            }

            // Waits one frame before reporting completion, so a caller polling Progress sees 1
            // only after this frame.
            yield return null;

            // Set on every path, including errors, so the wait loop in AttachSubParts always ends.
            // Check Error to tell success from failure.
            _progress = 1f;
        }

        /// <summary>
        /// Instantiate the Part into the scene with only the info shared be QJO
        /// </summary>
        /// <param name="asset">The Prefab retrived from the data supplied</param>
        /// <returns>New GameObject in the scene</returns>
        private GameObject InstantiateIQPartInScene(GameObject asset)
        {
            GameObject go = Object.Instantiate(asset);
            // The name is cleaned so that later name-based lookups match the prefab name.
            go.name = go.name.Replace("(Clone)", string.Empty);
            go.transform.SetParent(_parent, false);

            QJOSceneTag qSnTag = go.AddComponent<QJOSceneTag>();
            qSnTag.Init(_part);

            #region Add tags to children
            List<IQJObject> children = _reader.GetChildComponentsFromPart(_part);
            QJOSceneUtil.AddTagToChildrenRecursive(go.transform, children);
            // Materials are fixed before they are returned, so everything placed in the scene has
            // a usable shader.
            HackFixForUnityShaderBug(go.transform);
            #endregion

            return go;
        }

        /// <summary>
        /// Attach all material components that are active in the part hierarchy
        /// </summary>
        private IEnumerator ApplyMaterials(List<IQJObject> mpObjs, Transform specificParent, float ratio)
        {
            foreach (IQJObject mpObj in mpObjs)
            {
                // The "as" casts give null when the object is not of that type, and
                // GetActiveGroupable receives that null as it is.
                IQJGroupable activeMatC = _reader.GetActiveGroupable(mpObj as IQJGroup);

                if (activeMatC != null)
                {
                    // A missing material returns null, and null is still passed on to
                    // ApplyMaterialToMatGroup.
                    Material m = RetrieveMaterialAssetFromData(activeMatC.DisplayName);

                    QJOSceneUtil.ApplyMaterialToMatGroup(m, mpObj as MaterialGroup, specificParent);
                }

                yield return null;

                // Progress is advanced after the yield, so each group adds one step of ratio.
                _progress = (++_stepIndex) * ratio;
            }
        }

        /// <summary>
        /// Attach all slot components that are active in the part hierarchy
        /// </summary>
        private IEnumerator AttachSubParts(List<IQJObject> slotObjs, Transform specificParent, float ratio)
        {
            foreach (IQJObject slotObj in slotObjs)
            {
                IQJGroupable activePart = _reader.GetActiveGroupable(slotObj as IQJGroup);

                if (activePart != null)
                {
                    if (UnityEngine.Debug.isDebugBuild)
                    {
                        Debug.Log(Name + "::Active Part Name::" + activePart.DisplayName);
                    }

                    // Only the first matching transform receives the sub-part.
                    Transform slotT = QJOSceneUtil.GetTransformsFromComponent(slotObj, specificParent).FirstOrDefault();

                    if (slotT != null)
                    {
                        // The child shares the reader, data and MonoBehaviour, so one pool of
                        // assets serves the whole recursion.
                        using (QJOAssembler newOp = new QJOAssembler(activePart as Part, _reader, slotT, _data, this._mono))
                        {
                            //Instantiate current assembler as sub assembler to build a sub component
                            newOp.Execute();

                            // The child's progress is scaled into this slot's share. Once it
                            // reports 1, the step index moves the total to the next whole step.
                            float lastProgress = _progress;
                            // Depends on the child always setting Progress to 1, which
                            // ExecuteCoroutine does on every path.
                            while (newOp.Progress < 1f)
                            {
                                yield return null;
                                _progress = lastProgress + (newOp.Progress * ratio);
                            }

                            // Skipped slots and slots with no transform do not advance _stepIndex,
                            // so progress can stay below 1 before the final assignment.
                            _progress = (++_stepIndex) * ratio;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is responsible to retrieve data from the shared pool which contains pool of Materials and GameObjects
        /// </summary>
        /// <param name="partName">Part name that act as the key to retrieve the part</param>
        /// <returns>Return GameObject of the part</returns>
        private GameObject RetrievePartAssetFromData(string partName)
        {
            try
            {
                // A missing key throws KeyNotFoundException, and a null key throws as well. Both
                // are logged and returned as null.
                Object asset = _data[partName];
                return asset as GameObject;
            }
            catch (Exception e)
            {
			if (UnityEngine.Debug.isDebugBuild) 
			{
				Debug.LogWarning(Name + "::RetrievePartAssetFromData::" + e.Message);
			}

                return null;
            }
        }

        /// <summary>
        /// This method is responsible to retrieve data from the shared pool which contains pool of Materials and GameObjects
        /// </summary>
        /// <param name="matName">Material name that act as the key to material for the part</param>
        /// <returns>Return Material of the part</returns>
        private Material RetrieveMaterialAssetFromData(string matName)
        {
            try
            {
                // The display name is mapped to the key used in the data pool before the lookup.
                string matKey = QJOMaterialHelper.GetMaterial010Name(matName);
                return GetProcessedMaterial(_data[matKey] as Material);
            }
            catch (Exception e)
            {
                if (UnityEngine.Debug.isDebugBuild) 
                {
                    Debug.LogWarning(Name + "::RetrieveMaterialAssetFromData::" + e.Message);
                }

                return null;
            }
        }

        public void Dispose()
        {
            _part = null;
            _reader = null;
            _parent = null;
            _result = null;
            _data = null;
            _error = null;
            _mono = null;
        }

        /// <summary>
        /// HACK FIX FOR UNITY BUG
        /// https://issuetracker.unity3d.com/issues/standard-specular-shader-binary-bug
        /// Due to the bug, the shaders of all materials in the hierarchy are processed and swapped where needed
        /// </summary>
        private void HackFixForUnityShaderBug(Transform t)
        {
            Renderer[] meshRenderers = t.GetComponentsInChildren<Renderer>(true);

            foreach (Renderer r in meshRenderers)
            {
                // Reading Renderer.materials creates per-renderer copies, so the shared materials
                // are left untouched.
                Material[] ms = new Material[r.materials.Length];
                for (int i = 0; i < r.materials.Length; i++)
                {
                    ms[i] = GetProcessedMaterial(r.materials[i]);
                }
                r.materials = ms;
            }
        }

        /// <summary>
        /// This function is used to apply Standard Specular Fall back shader on top of the QJGrade Shader if QJShader was used.
        /// This is only temporary solution.
        /// </summary>
        private Material GetProcessedMaterial(Material master)
        {
            Material temp = master;

            // Shaders that failed to load are replaced with Standard before the other checks run.
            if (master != null && master.shader != null && master.shader.name.Contains("ErrorShader"))
            {
                // temp and master are the same object, so this changes the material that was
                // passed in rather than a copy.
                temp.shader = Resources.Load<Shader>("Standard");
            }

            // A null master returns null, because temp is null too.
            if (master == null || master.shader == null || string.IsNullOrEmpty(master.shader.name) || master.shader.name == string.Empty)
            {
                if (temp != null)
                {
                    temp.shader = Resources.Load<Shader>("Standard");
                }
            }
            else if (master.shader.name == "Standard")
            {
                // Standard is loaded again even though the material already uses it, which rebinds
                // the shader.
                temp.shader = Resources.Load<Shader>("Standard");
            }
            else if (master.shader.name.Contains("Specular"))
            {
                //Artists did set some of the parts to the specular, when specular is running on URP this will break the shader,
                //Use the "Standard (Specular setup)" instead.

                temp.shader = Shader.Find("Standard (Specular setup)");
            }
            else
            {
                //Retain the original Shader, do not modify it.
                return master;
            }

            return temp;
        }
    }
}
