/*
 * Each time C is pressed, parses the assigned TextAsset and upgrades it to version 5. The
 * converted object is not kept or saved.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace FENVALIX.QJO.Version
{
    public class TestConverter : MonoBehaviour
    {
        public TextAsset asset;

        void Start()
        {
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.C))
            {
                var jo = JObject.Parse(asset.text);

                QJOVersionHelper.ConvertToVersion(ref jo, 5);
            }
        }
    }
}
