using UnityEngine;
using UnityEngine.UI;
using FENVALIX.Common;

namespace FENVALIX.Common.Demo
{
    /// <summary>
    /// Attach this to any object, this script will save a text file and a texture
    /// to file on startup. Then will read the texture back and show the result.
    /// Check ../FileUtilityDemo/ folder at your Application.persistentDataPath.
    /// </summary>
    public class FileUtilityDemo : MonoBehaviour
    {
        [SerializeField]
        private TextAsset textFile;

        [SerializeField]
        private Texture2D textureFile;

        [SerializeField]
        
        private Scrollbar progressBar;

        [SerializeField]
        private Text progressText;
        
        void Start()
        {
            // Both saves start at once and run in the background, so their done callbacks may
            // arrive in either order.
            SaveTextFileToDisk();
            SaveTextureToDisk();
        }

        void SaveTextFileToDisk()
        {
            FileUtility.SaveToDisk
            (
                "/FileUtilityDemo/text.txt",
                textFile.bytes,
                ()=>
                {
                    Debug.Log("Text done!");
                }
            );
        }

        void SaveTextureToDisk()
        {
            //A bit track for performance
            float startTime = Time.realtimeSinceStartup;

            //Copy the pixels into a readable texture before encoding
            var tex = new Texture2D(textureFile.width, textureFile.height, TextureFormat.RGBA32, false);
            // EncodeToJPG needs a readable texture, so the pixels are copied into a fresh RGBA32
            // texture first; the serialized asset itself may not be readable on the CPU.
            var rt = RenderTexture.GetTemporary(textureFile.width, textureFile.height, 0, RenderTextureFormat.ARGB32);
            Graphics.Blit(textureFile, rt);
            var previousActive = RenderTexture.active;
            RenderTexture.active = rt;
            tex.ReadPixels(new Rect(0, 0, textureFile.width, textureFile.height), 0, 0);
            RenderTexture.active = previousActive;
            RenderTexture.ReleaseTemporary(rt);

            FileUtility.SaveToDisk
            (
                "/FileUtilityDemo/Texture.jpg",
                tex.EncodeToJPG(),

                //The DONE Callback
                ()=>
                {
                    progressText.text = "Save Done!";

                    //Check the time taken for the whole save process
                    Debug.Log("Save texture done! " + (Time.realtimeSinceStartup - startTime));

                    // Loading starts only from the done callback, so the read never races the
                    // write of the same file.
                    LoadTextureFromDisk();
                    
                },

                //The ERROR callback
                (ex)=>
                {
                    Debug.LogError("Texture Error: " + ex.Message);
                },

                //The PROGRESS callback
                (progress)=>
                {
                    // Progress arrives as a whole number from 0 to 100, so it is scaled to the 0
                    // to 1 range a Scrollbar size expects; 37 becomes 0.37.
                    progressBar.size = progress * 0.01f;
                    progressText.text = "Saving texture: " + progress.ToString("F2");
                }
            );
        }

        void LoadTextureFromDisk()
        {
            //A bit track for performance
            float startTime = Time.realtimeSinceStartup;

            FileUtility.LoadFromDisk
            (
                "/FileUtilityDemo/Texture.jpg",
                //The DONE Callback
                (data)=>
                {
                    // A null here means the loader handed back no byte array even though it
                    // reported completion.
                    if (data == null)
                    {
                        Debug.Log("Unable to load data!");
                    }
                    else
                    {
                        progressText.text = string.Format("Load Done with {0}bytes", data.Length);
                    }
                    //Check the time taken for the whole load process
                    Debug.Log("Load texture done! " + (Time.realtimeSinceStartup - startTime));
                },

                //The ERROR Callback
                (ex) =>
                {
                    Debug.LogError("Texture Error: " + ex.Message);
                },

                //The PROGRESS callback
                (progress) =>
                {
                    progressBar.size = progress * 0.01f;
                    progressText.text = "Loading texture: " + progress.ToString("F2");
                }
            );
        }

        void OnApplicationQuit()
        {
            // Background save and load tasks are cancelled on quit so no worker keeps writing into
            // the data folder after the player stops.
            QJThreadHelper.CancelAllWorkerTasks();
        }
    }
}
