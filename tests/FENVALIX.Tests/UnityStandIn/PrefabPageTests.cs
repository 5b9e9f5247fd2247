using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

namespace FENVALIX.Tests.UnityStandIn
{
    // Pages of the first commit built from a .view prefab: fields wired before Awake, Awake finding its nodes.
    [Collection("UnityEngine stand-in")]
    public class PrefabPageTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "fenvalix-res-" + Guid.NewGuid().ToString("N"));

        public PrefabPageTests()
        {
            StandIn.Reset();
            StandIn.ResourcesRoot = root;
        }

        public void Dispose()
        {
            StandIn.Reset();
            StandIn.ResourcesRoot = null;
            Directory.Delete(root, true);
        }

        void View(string path, string text)
        {
            string file = Path.Combine(root, path + ".view");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        [Fact]
        public void AboutPageAwakeFindsItsButtonsInTheInstance()
        {
            View("Prefabs/AboutPage", "prefab AboutPage\nroot AboutPage\nnode Top\nnode Top/BackBtn Button\n"
                + "node Center\nnode Center/PrivacyPolicyBtn Button\nnode Center/AboutQCJBtn Button\n");
            Transform layer = new GameObject("LayerUI").AddComponent<RectTransform>();

            GameObject page = Object.Instantiate(Resources.Load<GameObject>("Prefabs/AboutPage"), layer);

            AboutPage about = page.GetComponent<AboutPage>();
            Assert.Equal("AboutPage(Clone)", page.name);
            Assert.Same(page.transform.Find("Top/BackBtn").GetComponent<Button>(), about.BackBtn);
            Assert.Same(page.transform.Find("Center/PrivacyPolicyBtn").GetComponent<Button>(), about.PrivacyPolicyBtn);
            Assert.Same(page.transform.Find("Center/AboutQCJBtn").GetComponent<Button>(), about.AboutQCJBtn);
            Assert.Null(Resources.Load<AboutPage>("Prefabs/AboutPage").BackBtn);
        }

        [Fact]
        public void GlobalPromptShowsANoticeClonedFromItsOwnTemplate()
        {
            View("Prefabs/GlobalPromptPage", "prefab GlobalPromptPage\nroot GlobalPromptPage\nnode TipsRoot\n"
                + "node Template DOTweenAnimation CanvasGroup\nnode Template/Content Text\n"
                + "field TipsRoot = node:TipsRoot\nfield Template = node:Template\n");
            GameObject page = Object.Instantiate(Resources.Load<GameObject>("Prefabs/GlobalPromptPage"), new GameObject("LayerTop").transform);
            GlobalPromptPage prompt = page.GetComponent<GlobalPromptPage>();
            StandIn.Tick();

            prompt.ShowTips("saved", "Chat");

            Assert.Same(page.transform.Find("TipsRoot"), prompt.TipsRoot);
            Assert.Same(page.transform.Find("Template").gameObject, prompt.Template);
            Transform notice = prompt.TipsRoot.GetChild(0);
            Assert.Equal("Template(Clone)", notice.name);
            Assert.True(notice.gameObject.activeSelf);
            Assert.Equal("saved", notice.Find("Content").GetComponent<Text>().text);
            Assert.Equal("", prompt.Template.transform.Find("Content").GetComponent<Text>().text ?? "");
        }
    }
}
