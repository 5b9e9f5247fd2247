using UnityEngine;

namespace FENVALIX.Renovation.Utility
{
    /*
     * Constant storing useful variables for Renovation package
     */
    public class RenoConstants
    {
        // Qjo Json give renoOp the qjoName (without ext) that can be GET at the server
        public const string QJO_JSON_URL_FORMAT = "https://cdn.example/jsons/{0}";

        // Qjo Asset give renoOp the source (url) to download the assetbundle from the server
        // {0} --> Platform Folder on the server (Android/Standalone)
        // {1} --> QJO Folder on the server
        // {2} --> QJO file name on the server 
        public const string QJO_URL_FORMAT = "https://cdn.example/assetbundles/{0}/{1}/{2}";

        // Folder on the server ({1} of QJO_URL_FORMAT) holding the material bundles
        public const string materialFolder = "materials";

        /// <summary>
        /// Always returns the Android folder name, whatever platform is running. It fills {0} of
        /// QJO_URL_FORMAT.
        /// </summary>
        public static string GetPlatformFolder ()
        {
            return "android";
        }
    }
}
