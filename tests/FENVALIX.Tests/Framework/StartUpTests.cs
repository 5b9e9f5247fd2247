/*
 * Starts the framework from a fresh process state with StartUpCommand and checks the scene it
 * builds. It looks for the UIRoot layers in child order and the debug page shown. It also looks
 * for the first flow step's CheckUpdate page and its mediator.
 */
using System.Collections.Generic;
using RALNOZA.Core.Main;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Framework
{
    public class StartUpTests
    {
        [Fact]
        public void StartUpAddsTheLayersAndRunsTheFirstFlowStep()
        {
            AppSession.NewProcess();
            try
            {
                QCFacade.Instance().Startup<StartUpCommand>();

                GameObject root = GameObject.Find("UIRoot");
                Assert.NotNull(root);
                var layers = new List<string>();
                for (int i = 0; i < root.transform.childCount; i++)
                {
                    layers.Add(root.transform.GetChild(i).name);
                }
                // Read by child index, so this also fixes the layers' order under UIRoot.
                Assert.Equal(new[] { "LayerBackground", "LayerContent", "LayerUI", "LayerTrueScreen", "LayerPopup",
                    "LayerTop", "Layernagation", "Layerupdate", "LayerDebug" }, layers);
                Assert.True(root.transform.Find("LayerDebug/DebugPage(Clone)").gameObject.activeSelf);
                // add_update_view, the first queued step, shows CheckUpdate on its layer.
                Transform checkUpdate = root.transform.Find("Layerupdate/CheckUpdatePage(Clone)");
                Assert.NotNull(checkUpdate);
                Assert.True(checkUpdate.gameObject.activeSelf);
                Assert.NotNull(checkUpdate.GetComponent<CheckUpdatePage>());
                Assert.NotNull(QCFacade.Instance().RetrieveMediator("CheckUpdateMediator"));
            }
            finally
            {
                // Reset again even when an assertion fails, since the tests share one scene and
                // facade and run one at a time.
                AppSession.NewProcess();
            }
        }
    }
}
