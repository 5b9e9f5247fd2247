// Stand-in for Unity's legacy UnityEngine.WWW (see README).
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UnityEngine
{
    // Starts its request at construction (through UnityWebRequest); `yield return www` waits for it.
    // As in Unity, reading the result of an unfinished local-file request waits for it, and of an
    // unfinished web request logs an error and gives an empty result.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;
        readonly string requestUrl;

        public WWW(string url)
        {
            requestUrl = url;
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public override bool keepWaiting { get { return !request.isDone; } }

        public string url { get { return requestUrl; } }

        public bool isDone { get { return request.isDone; } }

        bool WaitUntilDoneIfPossible()
        {
            if (request.isDone) return true;
            if (StandInHosts.LocalPath(requestUrl) != null)
            {
                request.WaitUntilDone();
                return true;
            }
            Debug.LogError("You are trying to load data from a www stream which has not completed the download yet.\nYou need to yield the download or wait until isDone returns true.");
            return false;
        }

        // null while running or after success; the transport error, or "<code> <reason>" for an HTTP error.
        public string error
        {
            get
            {
                if (!request.isDone) return null;
                if (request.isNetworkError) return request.error;
                if (request.responseCode >= 400)
                {
                    string e = request.error ?? "";
                    return e.StartsWith("HTTP/1.1 ", StringComparison.Ordinal) ? e.Substring("HTTP/1.1 ".Length) : e;
                }
                return null;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (!WaitUntilDoneIfPossible() || request.isNetworkError) return new byte[0];
                return request.downloadHandler.data ?? new byte[0];
            }
        }

        public string text
        {
            get
            {
                if (!WaitUntilDoneIfPossible() || request.isNetworkError) return "";
                return request.downloadHandler.text ?? "";
            }
        }

        // A new texture from the received image each time; a blank 2x2 one when there is none.
        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                LoadImageIntoTexture(tex);
                return tex;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            byte[] data = bytes;
            if (data.Length > 0) texture.LoadImage(data);
        }

        public void Dispose()
        {
            request.Dispose();
        }
    }
}
