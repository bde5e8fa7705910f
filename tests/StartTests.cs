/*
 * Starts the app on a phone in each test and reads its screen as text: a first start shows the
 * login fields and button, and after logging in each drawer item opens its page.
 */
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartedWithAnEmptyDataFolderTheAppShowsTheLogin()
        {
            using (var phone = Phone.Start())
            {
                string screen = phone.Screen.Screen;
                Assert.Contains("[Username]", screen);
                Assert.Contains("[Password]", screen);
                Assert.Contains("(Login)", screen);
            }
        }

        [Fact]
        public void AfterALoginTheDrawerOpensEachPage()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                foreach (var page in new[] { "View Facility", "Waste DNA", "Waste Label", "Change Password", "Premise Search" })
                    Assert.StartsWith("== " + page + " ==", phone.Do("menu", "tap " + page));
            }
        }
    }
}
