using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

namespace FENVALIX.Tests.Plugins
{
    // The add-friend search popup lists one row per user found and a footer row: its scroller asks
    // the page (its delegate) for the rows and builds each from the page's cell prefab.
    [Collection("UnityEngine stand-in")]
    public class EnhancedScrollerListTests
    {
        [Fact]
        public void SearchResultsShowOneRowPerUserThenTheFooter()
        {
            StandIn.Reset();
            // The rows' labels come from the app's text table in its sqlite file, copied to a temp folder.
            string savedData = Environment.GetEnvironmentVariable("FENVALIX_DATA");
            string data = Path.Combine(Path.GetTempPath(), "fenvalix-scroller-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("FENVALIX_DATA", data);
            DataBaseTool.filepath = "qchome.sqlite";
            try
            {
                GameObject page = Object.Instantiate(Resources.Load<GameObject>("Prefabs/AddFriendSearchPage"));
                StandIn.Tick();
                LocalSearchFriendVO found = new LocalSearchFriendVO();
                found.ResultList.Add(new QiFriend { nickName = "Ann", id = "101", buddyUserId = "9001", BeLongApp = "琦友", StateofAdd = "1" });
                found.ResultList.Add(new QiFriend { nickName = "Bob", id = "102", buddyUserId = "9002", BeLongApp = "琦商", StateofAdd = "0" });

                page.GetComponent<AddFriendSearchPage>().SetData(found);

                var shown = new List<string>();
                foreach (AddFriend.Item row in page.transform.Find("SearchList/Scroll View").GetComponentsInChildren<AddFriend.Item>())
                {
                    Transform name = row.transform.Find("NickName");
                    shown.Add(row.name + (name == null ? "" : ":" + name.GetComponent<Text>().text));
                }
                Assert.Equal(new[] { "AddFriend:Ann", "AddFriend:Bob", "Floor" }, shown);
            }
            finally
            {
                StandIn.Reset();
                Environment.SetEnvironmentVariable("FENVALIX_DATA", savedData);
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
        }
    }
}
