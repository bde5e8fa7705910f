/*
 * Checks login end to end through the text-screen phone. It covers the first online login with its
 * download of offline records, a later login, refusals, activation, offline login, a session kept
 * across restarts, and the quit dialog. Some tests read what the server printed, and others
 * restart the server with a fresh or a kept state.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        /// <summary>
        /// The logout path kept as one string and split on the bar into commands; it ends on the
        /// login page.
        /// </summary>
        const string LogOut = "menu|tap Logout|tap Yes|wait You have been logged out|tap OK";

        [Fact]
        public void AnActiveOfficerLogsInOnlineAndGetsTheOfflineCopyOfHerStatesPremises()
        {
            using (var phone = Phone.Start())
            {
                // Counting the lines first lets the activity check below look only at what the
                // server printed during this login.
                int before = Server.Output.Length;
                string screen = phone.Do("type Username = officer1", "type Password = pass123", "tap Login", "wait Download Succeed");
                Assert.Contains("!! Download Succeed: Records successfully downloaded [OK]", screen);
                Assert.StartsWith("== Premise Search ==", phone.Do("tap OK"));
                screen = phone.Do("menu");
                Assert.Contains("AMINAH", screen);
                Assert.Contains("SELANGOR", screen);
                // The server must have printed a tab-separated activity log for this user and
                // device id with a login remark.
                Assert.Contains(Server.Output.Skip(before), line => line.StartsWith("activity-log\tofficer1\t356938035643809\t") && line.Contains("Login using"));
                // No file in the data folder may hold the plain password.
                Assert.DoesNotContain(Directory.GetFiles(phone.DataDir), file => File.ReadAllText(file).Contains("pass123"));
            }
        }

        [Fact]
        public void TheNextLoginOnThePhoneGoesStraightInWithoutDownloadingAgain()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                phone.Do(LogOut.Split('|'));
                // The second login on the same data folder reaches Premise Search with no download
                // alert.
                string screen = phone.Do("type Username = officer1", "type Password = pass123", "tap Login", "wait Premise Search");
                Assert.DoesNotContain("Download", screen);
            }
        }

        [Fact]
        public void AWrongPasswordOrAnInactiveAccountIsRefused()
        {
            using (var phone = Phone.Start())
            {
                string screen = phone.Do("type Username = officer1", "type Password = wrong", "tap Login");
                // A wrong password fails when the server gives no signature.
                Assert.Contains("!! Access Denied: Unable to obtain a signature from the server.", screen);
                screen = phone.Do("tap OK", "type Username = retired1", "type Password = pass123", "tap Login");
                Assert.Contains("!! Account Inactive: Your account is not active. Please contact the Department of Environment. [OK]", screen);
                // After OK the login page comes back with an empty title and the username still
                // filled in.
                Assert.StartsWith("==  ==\n[Username] retired1", phone.Do("tap OK"));
            }
        }

        [Fact]
        public void AUserNotYetApprovedOnThisPhoneGetsTheActivationPage()
        {
            // A fresh state file gives the seed alone, so nothing earlier can have activated the
            // pending or new user.
            Server.Restart();
            using (var phone = Phone.Start())
            {
                string screen = phone.Do("type Username = pending1", "type Password = pass123", "tap Login");
                Assert.StartsWith("== Activation ==\nPending Approval", screen);
                screen = phone.Do("back", "type Username = newuser1", "type Password = pass123", "tap Login");
                Assert.StartsWith("== Activation ==\nAccess Request", screen);
            }
        }

        [Fact]
        public void WithoutNetworkAnOfficerWhoLoggedInOnlineBeforeLogsInWithHerPassword()
        {
            // The device location is read from this environment variable; the finally block clears
            // it so later tests get none.
            System.Environment.SetEnvironmentVariable("DEVICE_LOCATION", "1.4927,103.7414");
            try
            {
                using (var first = Phone.Start())
                {
                    first.LogIn();
                    first.Do(LogOut.Split('|'));
                    // Restart keeps the data folder, so the offline login can check against what
                    // the first online login stored.
                    using (var phone = first.Restart())
                    {
                        // Offline, a wrong password gets Login Failed instead of the online
                        // signature alert.
                        phone.Do("offline", "tap OK", "type Username = officer1", "type Password = wrong", "tap Login", "wait Login Failed");
                        Assert.Contains("!! Login Failed: Invalid username or password. [OK]", phone.Screen.Screen);
                        phone.Do("tap OK", "type Username = officer1", "type Password = pass123", "tap Login", "wait Premise Search");
                        Assert.Contains("SELANGOR", phone.Do("menu"));
                        // The locally stored activity log carries the user, the device id and the
                        // location set above.
                        Assert.Contains(AppShared1.App.Database.GetActivityLogs(), log => log.UserID == "officer1" && log.DeviceID == "356938035643809"
                            && (log.Latitude, log.Longitude) == ("1.4927", "103.7414") && log.Remark.StartsWith("Login using"));
                    }
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
            }
        }

        [Fact]
        public void ASessionLeftWithoutLoggingOutGoesOnAtTheNextStartOfAppAndServer()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                // Back then Yes quits the app without logging out, so the session stays in the
                // data folder.
                phone.Do("back", "tap Yes");
                // keepState restarts the server on its own state file, so it still knows what the
                // app did before.
                Server.Restart(keepState: true);
                // The app opens straight on Premise Search, and a search still works in the kept
                // session.
                using (var again = phone.Restart("Premise Search"))
                {
                    again.Do("type Premise Name = sdn", "tap Search", "wait SINAR METAL RECYCLING");
                    // Back and then the logout path end the session and return to the login page.
                    Assert.StartsWith("==  ==\n[Username]", again.Do(("back|" + LogOut).Split('|')));
                }
            }
        }

        [Fact]
        public void BackOnTheLoginAsksBeforeQuittingTheApp()
        {
            using (var phone = Phone.Start())
            {
                Assert.Contains("!! Quit: Do you want to quit the app? [Yes/No]", phone.Do("back"));
                Assert.StartsWith("==  ==\n[Username]", phone.Do("tap No"));
                phone.Do("back", "tap Yes");
                // Ended shows the app closed after Yes.
                Assert.True(phone.Screen.Ended);
            }
        }
    }
}
