// Stand-in for Best HTTP's BestHTTP.HTTPResponse (see README).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace BestHTTP
{
    /// <summary>
    /// A received answer: status, headers (names in lower case) and body.
    /// </summary>
    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public string Message { get; internal set; }
        public Dictionary<string, List<string>> Headers { get; internal set; }
        public byte[] Data { get; internal set; }

        public string DataAsText
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
        }

        /// <summary>The body decoded as an image.</summary>
        public Texture2D DataAsTexture2D
        {
            get
            {
                if (Data == null) return null;
                Texture2D texture = new Texture2D(0, 0);
                texture.LoadImage(Data);
                return texture;
            }
        }
    }
}
