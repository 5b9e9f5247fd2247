// Stand-in for Unity's UnityEngine.Light, LightmapData and LightmapSettings (see README): settings only.
namespace UnityEngine
{
    /// <summary>
    /// Has none of Unity's light properties.
    /// </summary>
    public sealed class Light : Behaviour
    {
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
        public Texture2D lightmapDir { get; set; }
    }

    public sealed class LightmapSettings : Object
    {
        private static LightmapData[] s_Lightmaps = new LightmapData[0];

        private LightmapSettings()
        {
        }

        public static LightmapData[] lightmaps
        {
            get { return (LightmapData[])s_Lightmaps.Clone(); }
            set { s_Lightmaps = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); }
        }
    }
}
