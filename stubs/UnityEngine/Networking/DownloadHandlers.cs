// Stand-in for Unity's UnityEngine.Networking download and upload handlers (see README).
using System;
using System.Text;

namespace UnityEngine.Networking
{
    // Holds the bytes a request received; the typed handlers turn them into their asset on first use.
    public abstract class DownloadHandler : IDisposable
    {
        byte[] received;

        internal void ReceiveData(byte[] bytes)
        {
            received = bytes;
        }

        public bool isDone { get; internal set; }

        public byte[] data { get { return received; } }

        public string text { get { return received == null ? null : Encoding.UTF8.GetString(received); } }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        readonly bool readable;
        Texture2D tex;

        public DownloadHandlerTexture() : this(false) { }

        public DownloadHandlerTexture(bool readable) { this.readable = readable; }

        public Texture2D texture
        {
            get
            {
                if (tex == null && data != null)
                {
                    tex = new Texture2D(2, 2);
                    if (!tex.LoadImage(data, !readable)) tex = null;
                }
                return tex;
            }
        }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly string url;
        readonly AudioType type;
        AudioClip clip;

        public DownloadHandlerAudioClip(string url, AudioType audioType)
        {
            this.url = url;
            type = audioType;
        }

        // No decoding: a clip named after the URL that keeps the received bytes' size as its samples.
        public AudioClip audioClip
        {
            get
            {
                if (clip == null && data != null)
                    clip = AudioClip.Create(url, Math.Max(1, data.Length / 2), 1, 44100, false);
                return clip;
            }
        }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string url;
        AssetBundle bundle;

        /// <summary>
        /// The crc is ignored in this stub, while Unity checks a nonzero crc against the downloaded
        /// bundle and fails the load on a mismatch.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc)
        {
            this.url = url;
        }

        /// <summary>
        /// The version is ignored too; in Unity it selects a cached copy of the bundle.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) : this(url, crc) { }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && data != null) bundle = AssetBundle.Open(url, data);
                return bundle;
            }
        }
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public float progress { get; internal set; }

        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
