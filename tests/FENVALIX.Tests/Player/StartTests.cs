using FENVALIX.Tests.Jobs;
using Xunit;

namespace FENVALIX.Tests.Player
{
    /// <summary>The start as a new user sees it: from Main through the Player's loop, against the backend stand-in.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstLaunchShowsTheGuideThenLoginWithCountriesAndItsEmptyAccountText()
        {
            using (var app = new AppSession(guideSeen: false))
            {
                Assert.Contains("LayerUI/StartGuidePage(Clone)", app.Screen());
                app.Do("tap LayerUI/StartGuidePage(Clone)/Jump");
                string login = app.Screen();
                Assert.Contains("LayerUI/QCLoginPage(Clone)", login);
                Assert.DoesNotContain("StartGuidePage", login);
                Assert.Contains("Dropdown/Label: +86", login);

                app.Do("type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput secret1",
                    "tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
                Assert.Contains("Center/RemainText: " + TextDataManager.Instance.GetText(17), app.Screen());
            }
        }

        [Fact]
        public void ALaterLaunchGoesStraightToLogin()
        {
            using (var app = new AppSession())
            {
                Assert.Contains("LayerUI/QCLoginPage(Clone)", app.Screen());
                Assert.DoesNotContain("StartGuidePage", app.Screen());
            }
        }
    }
}
