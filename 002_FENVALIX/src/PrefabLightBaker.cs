using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Per-renderer data recorded while baking. Its fields match the parallel arrays on
/// PrefabLightBaker.
/// </summary>
[System.Serializable]
public class PrefabLightBakerSetting
{
    /// <summary>
    /// Filename of the lightmap color during lightmap generation
    /// </summary>
    public string lightmapColorName = null;

    /// <summary>
    /// Filename of the lightmap directional information during lightmap generation
    /// </summary>
    public string lightmapDirName = null;

    /// <summary>
    /// Identifies how the renderers in the prefab are scaled and ofsetted to the lightmap individual texture charts.
    /// </summary>
    public Vector4 lightmapScaleOffset;
}

/// <summary>
/// This script must be attached to any root parts that instantiates baked prefab. 
/// 
/// It's a runtime baked lighting storetool and helper, 
/// storing the baked lighting data from prefab in runtime and binding the data back to progress runtime bakedlighting.
/// 
/// For prefab that doesn't have baked lighting yet that run runtimebaking, this script is not required.
/// </summary>
[ExecuteInEditMode]
public class PrefabLightBaker : MonoBehaviour
{
    /// <summary>
    /// Notify ApplyBakedLighting what to useBakedDir, if false, then it'll load the "qj_default_comp_dir" texture from Resources.
    /// No exposure elsewhere.
    /// </summary>
    [SerializeField]
    private bool useBakedDir = false;

    /// <summary>
    /// Stores lightmaps for color map.
    /// </summary>
    public List<Texture2D> lightmapColor = null;
    /// <summary>
    /// Stores lightmaps for directional information map.
    /// </summary>
    public List<Texture2D> lightmapDir = null;

    /// <summary>
    /// Stores the renderers for this prefab, caching will help to improve performance
    /// </summary>
    [HideInInspector]
    public Renderer[] renderers = null;

    /// <summary>
    /// Stores the lightmap Color names of each renderers corresponding to the order of renderers.
    /// These information can be processed runtime and this is just caching to improve performance.
    /// </summary>
    [HideInInspector]
    public string[] lightmapColorNames = null;
    /// <summary>
    /// Stores the lightmap Directional info names of each renderers corresponding to the order of renderers.
    /// These information can be processed runtime and this is just caching to improve performance.
    /// </summary>
    [HideInInspector]
    public string[] lightmapDirNames = null;
    /// <summary>
    /// Stores the lightmap scale and offsets of each renderers corresponding to the order of renderers.
    /// These information can be processed runtime and this is just caching to improve performance.
    /// </summary>
    [HideInInspector]
    public Vector4[] lightmapScaleOffsets = null;

    /// <summary>
    /// Insert the lightmaps into existing scene
    /// </summary>
    /// <param name="lightmapColor"></param>
    /// <param name="lightmapDir"></param>
    private void AddLightmapDataToScene(List<Texture2D> lightmapColor, List<Texture2D> lightmapDir)
    {
        // The two lists are treated as parallel, color[i] paired with dir[i], so different lengths
        // are refused.
        if (lightmapColor.Count != lightmapDir.Count)
        {
            Debug.LogError("Unable to AddLightmapDataToScene as lightmapColor and lightmapDir count don't match.");
            return;
        }

        /* Calling UnityEngine.LightmapSettings::set_lightmaps() multiple times with immediate query on UnityEngine.LightmapSettings::lightmaps
           may cause only the latest lightmap to be cached and set.
           Therefore, we do a one time read / appending on the LightmapData object */
        List<LightmapData> lightmaps = LightmapSettings.lightmaps.ToList();
        // These are lazy queries over the list that lightmapColorToAdd and lightmapDirToAdd are
        // evaluated against, before anything is appended.
        IEnumerable<string> mapsLightmapColorNames = lightmaps.Where(x => x.lightmapColor != null).Select(m => m.lightmapColor.name);
        IEnumerable<string> mapsLightmapDirNames = lightmaps.Where(x => x.lightmapDir != null).Select(m => m.lightmapDir.name);

        // Textures already in the scene are matched by name and skipped, so applying the same
        // prefab twice adds no duplicates. Null entries are dropped.
        Texture2D[] lightmapColorToAdd = lightmapColor.Where(
            x => { if (x == null) return false; return !mapsLightmapColorNames.Contains(x.name); }
        ).ToArray();
        Texture2D[] lightmapDirToAdd = lightmapDir.Where(
            x => { if (x == null) return false; return !mapsLightmapDirNames.Contains(x.name); }
        ).ToArray();

        // The loop runs once per new color map. Directional maps are only indexed when no default
        // texture is loaded.
        int lightmapCount = lightmapColorToAdd.Length;

        // When useBakedDir is false, every added entry shares this one directional texture. If the
        // resource is missing, it falls back to the baked directional maps.
        Texture2D defaultComp = (useBakedDir) ? null : Resources.Load<Texture2D>("qj_default_comp_dir");

        // The check is only needed when directional maps are indexed per entry. With a default
        // texture, the counts may differ.
        if (defaultComp == null && lightmapColorToAdd.Length != lightmapDirToAdd.Length)
        {
            Debug.LogError("Unable to AddLightmapDataToScene as lightmapColorToAdd and lightmapDirToAdd count don't match.");
            return;
        }

        for (int i = 0; i < lightmapCount; ++i)
        {
            LightmapData lightmapData = new LightmapData();
            lightmapData.lightmapColor = lightmapColorToAdd[i];
            lightmapData.lightmapDir = (defaultComp != null) ? defaultComp : lightmapDirToAdd[i];
            lightmaps.Add(lightmapData);
        }

        // All entries are written in one assignment, for the reason given above.
        LightmapSettings.lightmaps = lightmaps.ToArray();
    }

    /// <summary>
    /// Apply baked lightmap to renderer components corresponding to the configuration stored at the component.
    /// Configuration must be set before calling this method
    /// </summary>
    private void ApplyRenderSettings()
    {
        // renderers, lightmapColorNames and lightmapDirNames are parallel arrays.
        // lightmapScaleOffsets is indexed the same way but is not checked here.
        if (renderers.Length != lightmapColorNames.Length || renderers.Length != lightmapDirNames.Length)
        {
            Debug.LogError("Unable to ApplyRenderSettings as renderers count does not match lightmapColorNames/lightmapDirNames count.");
            return;
        }

        List<LightmapData> maps = LightmapSettings.lightmaps.ToList();

        for (int i = 0; i < renderers.Length; ++i)
        {
            Renderer r = renderers[i];
            if (r == null)
            {
                continue;
            }

            string lightmapColorName = lightmapColorNames[i];
            // The lightmap index is resolved by texture name at runtime, because indices shift as
            // other prefabs append their maps.
            int lightmapColorIndex = maps.FindIndex(x => { return x.lightmapColor != null && x.lightmapColor.name == lightmapColorName; });

            if (lightmapColorIndex == -1)
            {
                Debug.LogWarning("Unable to apply render settings for " + r.name + " as there are no lightmaps with the same name - " + lightmapColorName);
            }
            else
            {
                // Directional info is optional - thus don't do a null check here.
                r.lightmapIndex = lightmapColorIndex;
                r.lightmapScaleOffset = lightmapScaleOffsets[i];
            }
        }
    }

    /// <summary>
    /// Unapply all baked lightmap
    /// </summary>
    /// <remarks>
    /// This is for extended usage for backward compatibility on older QJO / QL assets.
    /// Do not call this with the intention of removing bakedlighting to improve performance.
    /// </remarks>
    public void UnApplyRenderSettings()
    {
        for (int i = 0; i < renderers.Length; ++i)
        {
            Renderer r = renderers[i];
            if (r == null)
            {
                continue;
            }

            // Only the index is cleared. The scene's lightmap list keeps the textures that were
            // added.
            r.lightmapIndex = -1; // -1 means turns off lightmap
        }
    }

    /// <summary>
    /// Call this to apply baked lightings to the prefab instance upon instantiate
    /// </summary>
    public void ApplyBakedLighting()
    {
        // The maps must be added before the renderers are bound, or the name lookup finds no
        // index.
        AddLightmapDataToScene(lightmapColor, lightmapDir);
        ApplyRenderSettings();
    }

    /// <summary>
    /// Checks that all stored lightmaps are present.
    /// </summary>
    /// <returns>boolean</returns>
    private bool IsLightmapValid()
    {
        try
        {
            // A null list throws inside the try and counts as invalid.
            return lightmapColor.TrueForAll(x => (x != null))
                && lightmapDir.TrueForAll(x => (x != null));
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Also runs in the editor because of ExecuteInEditMode. Lighting is skipped whenever a stored
    /// texture is missing.
    /// </summary>
    private void OnEnable()
    {
        if (!IsLightmapValid())
        { 
            return;
        }

        ApplyBakedLighting();
    }

    /// <summary>
    /// Copies the baked lighting data from another prefab.
    /// </summary>
    /// <param name="origin">Prefab that have the PrefabLightBaker can be used to copy from.</param>
    public void Copy(PrefabLightBaker origin)
    {
        // The lists and arrays are shared by reference with origin, not copied.
        lightmapColor = origin.lightmapColor;
        lightmapDir = origin.lightmapDir;

        // Assumes this hierarchy holds at least as many renderers as origin has scale offsets, in
        // the same order. Otherwise the loop goes out of range.
        renderers = GetComponentsInChildren<Renderer>();

        lightmapScaleOffsets = origin.lightmapScaleOffsets;

        for (int i = 0; i < renderers.Length; ++i)
        {
            // scaling & offsetting of lightmapUV chart, multiple charts might be inside an texture object.
            renderers[i].lightmapScaleOffset = lightmapScaleOffsets[i];
        }

        lightmapColorNames = origin.lightmapColorNames;
        lightmapDirNames = origin.lightmapDirNames;
    }
}
