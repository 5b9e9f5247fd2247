/*
 * Converts a version 4 JSON object with QJOVersionHelper to the latest version and checks how the
 * version 5 layout holds its parts and materials. In version 5 the material names become Material
 * components with their own hashes, and each material part refers to them by hash.
 */
using System.Linq;
using FENVALIX.QJO.Version;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENVALIX.Tests.House
{
    [Collection("House")]
    public class QJOVersionConverterTests
    {
        // A version 4 chair: one part and a material part that may take oak or walnut, oak by
        // default. Version 4 keeps materials as names on their material parts.
        const string Chair = """
        {
          "ComponentType": "QJObject", "Version": 4, "Hash": 1, "DisplayName": "Chair", "LayerIndex": 0, "TemplateName": "Chair", "grpHash": -1,
          "components": {
            "Part": [{"ComponentType": "Part", "Hash": 2, "DisplayName": "Leg", "LayerIndex": 0, "grpHash": -1, "subComponentHashes": {}}],
            "MaterialPart": [
              {"ComponentType": "MaterialPart", "Hash": 5, "DisplayName": "MH_Seat", "LayerIndex": 0, "grpHash": -1, "parentHash": 1,
               "defaultMatName": "Oak", "matNames": ["Oak", "Walnut"]}
            ]
          }
        }
        """;

        [Fact]
        public void ConvertsAVersion4ObjectToVersion5()
        {
            JObject jo = JObject.Parse(Chair);

            // The object goes by ref, so the test reads whatever object jo holds afterwards,
            // whether it was changed in place or replaced.
            QJOVersionHelper.ConvertToVersion(ref jo, QJOVersionHelper.LATEST_VERSION);

            // The test expects LATEST_VERSION to be 5.
            Assert.Equal(5, (int)jo["Version"]);
            Assert.Equal("Chair", (string)jo["DisplayName"]);
            JToken components = jo["Components"];
            Assert.Equal("Leg", (string)components["Part"][0]["DisplayName"]);
            int[] materialHashes = components["Material"].Select(m => (int)m["Hash"]).ToArray();
            Assert.Equal(new[] { "Oak", "Walnut" }, components["Material"].Select(m => (string)m["DisplayName"]));
            JToken seat = components["MaterialPart"][0];
            // ParentHash keeps the old parentHash of 1, which is the chair's own Hash.
            Assert.Equal(1, (int)seat["ParentHash"]);
            // The default was "Oak", the first name, so the default hash must be the first
            // Material's hash.
            Assert.Equal(materialHashes[0], (int)seat["DefaultComponentHash"]);
            // The material part's hashes follow the order of the Material list, so Oak comes first
            // and Walnut second.
            Assert.Equal(materialHashes, seat["ComponentHashes"]["Material"].Select(h => (int)h));
        }
    }
}
