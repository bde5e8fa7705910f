/*
 * Checks the offline login after one online login on a fresh data folder. Spaces around the
 * username and password are ignored. A different case, the stored hash passed as the password, or
 * a user who never logged in online here all get null.
 */
using AppShared1;
using Shared.ConnSQL;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void LoginOfflineTakesOnlyThePasswordOfAUserWhoLoggedInOnlineOnThisPhone()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                var user = App.Database.LoginOffline(" officer1 ", "pass123 ");
                Assert.Equal(new[] { "10", "SELANGOR", "Aminah" }, new[] { user.StateCode, user.StateDesc, user.Nickname });
                Assert.Null(App.Database.LoginOffline("officer1", "Pass123"));
                Assert.Null(App.Database.LoginOffline("officer1", Database.Hash("pass123")));
                Assert.Null(App.Database.LoginOffline("hqadmin", "admin123"));
            }
        }
    }
}
