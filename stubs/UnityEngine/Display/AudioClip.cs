// Stand-in for Unity's UnityEngine.AudioClip (see README): keeps sample data, plays nothing.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float[] m_Data = new float[0];

        private AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            // Unity rejects non-positive sizes; this stub doesn't.
            clip.m_Data = new float[lengthSamples * channels];
            return clip;
        }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
    }
}
