using System.Linq;
using System.Threading.Tasks;
using AppShared1;
using Shared.Classes.Cache;
using Xunit;

namespace Tests
{
    public class AccountTests
    {
        [Fact]
        public void AUserWithoutApprovalRequestsActivationWithARemark()
        {
            // The server starts fresh so that Server.Output holds no earlier access-request line;
            // the Single at the request check fails if it finds two.
            Server.Restart();
            using (var phone = Phone.Start())
            {
                // newuser1 has no approval, so logging in leads to the Access Request form instead
                // of a session.
                phone.Do("type Username = newuser1", "type Password = pass123", "tap Login", "wait Access Request");
                // A Submit with the remark still empty must be refused with this alert.
                Assert.Contains("!! Failed to Send Activation Request: Please fill in the activation request form. [OK]", phone.Do("tap Submit"));
                // The remark field has no label, so the name between "type" and "=" is empty.
                string screen = phone.Do("tap OK", "type  = I joined the Selangor office", "tap Submit", "wait Send Request Succeed");
                Assert.Contains("!! Send Request Succeed: Activation request successfully submitted. [OK]", screen);
                string request = Server.Output.Single(x => x.StartsWith("access-request"));
                // The line is tab-separated. Only its start (user, device id and the next field)
                // and its end (the remark) are pinned, so the fields in between may vary.
                Assert.StartsWith("access-request\tnewuser1\t356938035643809\t2\t", request);
                Assert.EndsWith("\tI joined the Selangor office", request);
                // The login screen has an empty title, which gives "==  ==" followed by the
                // Username field.
                Assert.StartsWith("==  ==\n[Username]", phone.Do("tap OK"));
                // Once a request is pending, logging in again shows Pending Approval, not a second
                // form.
                Assert.StartsWith("== Activation ==\nPending Approval", phone.Do("type Username = newuser1", "type Password = pass123", "tap Login"));
            }
        }

        [Fact]
        public async Task AnOfficerChangesHerPasswordAndLogsInWithTheNewOne()
        {
            Server.Restart();
            try
            {
                using (var phone = Phone.Start())
                {
                    phone.LogIn();
                    // The cached signature is kept so the change at the NotEqual check can be
                    // proven.
                    string before = (await cxCache.AccessCredential.Collect()).Signature;
                    phone.Do("menu", "tap Change Password", "type Old Password = pass123", "type New Password = secret9",
                        "type Confirm Password = secret9", "tap Submit", "wait Password Updated");
                    Assert.Contains("!! Password Updated: Password updated successfully. [OK]", phone.Screen.Screen);
                    var cached = await cxCache.AccessCredential.Collect();
                    // A password change must update three things together: a new signature, the
                    // stored password, and the signature in the SignatureAppkey cache.
                    Assert.NotEqual(before, cached.Signature);
                    Assert.Equal("secret9", cached.Password);
                    Assert.Equal(cached.Signature, (await cxCache.SignatureAppkey.Collect()).Signature);

                    phone.Do("tap OK", "menu", "tap Logout", "tap Yes", "wait You have been logged out", "tap OK");
                    // After the change, the old password must be refused.
                    phone.Do("type Username = officer1", "type Password = pass123", "tap Login", "wait Access Denied", "tap OK");
                    phone.LogIn("officer1", "secret9");
                }
            }
            finally
            {
                Server.Restart(); // the tests after this one log in with the seed's password
            }
        }

        [Fact]
        public async Task AFailedUpdateSaysSoAndAFailedLogonAfterTheUpdateKeepsTheNewPassword()
        {
            Server.Restart();
            try
            {
                using (var phone = Phone.Start())
                {
                    phone.LogIn();
                    phone.Do("menu", "tap Change Password", "type Old Password = pass123", "type New Password = secret9", "type Confirm Password = secret9");
                    // The first Submit is expected to fail.
                    phone.Fails("tap Submit");
                    // Only the access manager's calls fail here, so the second Submit ends in
                    // Access Denied. Even so, the cached password is checked just after to still
                    // be secret9.
                    using (Server.CallsFail(accessManagerOnly: true))
                        Assert.Contains("!! Access Denied:", phone.Do("tap OK", "tap Submit", "wait Access Denied"));
                    Assert.Equal("secret9", (await cxCache.AccessCredential.Collect()).Password);
                }
            }
            finally
            {
                // The password may have changed, so the seed is restored for the tests that
                // follow.
                Server.Restart();
            }
        }

        [Fact]
        public void ChangePasswordWantsTheOldPasswordAndTwoEqualNewOnes()
        {
            // There is no Server.Restart here, so this test relies on the seed password pass123
            // being in place.
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                phone.Do("menu", "tap Change Password");
                // The checks run in this order: missing new passwords, mismatched new passwords, a
                // wrong old password, then no network. Each alert is dismissed with "tap OK"
                // before the next try.
                Assert.Contains("!! Invalid Password: Please fill in New Password and Confirm Password. [OK]",
                    phone.Do("type Old Password = pass123", "tap Submit"));
                Assert.Contains("!! Invalid Password: Password do not match. [OK]",
                    phone.Do("tap OK", "type New Password = secret9", "type Confirm Password = secret8", "tap Submit"));
                Assert.Contains("!! Invalid Password: Incorrect password. [OK]",
                    phone.Do("tap OK", "type Confirm Password = secret9", "type Old Password = pass12", "tap Submit"));
                // Going "offline" raises its own Connection lost alert first, and the "tap OK"
                // after it dismisses that alert.
                Assert.Contains("!! No Connection:", phone.Do("tap OK", "type Old Password = pass123", "offline", "tap OK", "tap Submit"));
            }
        }

        [Fact]
        public void LoggingOutOnlineSendsTheLogAndEndsTheSession()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                // Only the lines printed after this count are searched, so a login log from
                // earlier cannot match.
                int before = Server.Output.Length;
                string screen = phone.Do("menu", "tap Logout", "tap Yes", "wait You have been logged out");
                Assert.Contains("!! Logout: You have been logged out. [OK]", screen);
                Assert.Contains(Server.Output.Skip(before), x => x.StartsWith("activity-log\tofficer1\t356938035643809\t") && x.Contains("\tLogout from "));
                Assert.StartsWith("==  ==\n[Username]", phone.Do("tap OK"));

                // A restarted app must open at the login screen, so the logout must not leave a
                // session that resumes.
                using (var again = phone.Restart())
                    Assert.StartsWith("==  ==\n[Username]", again.Screen.Screen);
            }
        }

        [Fact]
        public async Task LoggingOutWhileTheServiceCallsFailStillEndsTheSessionOnThePhone()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                using (Server.CallsFail())
                {
                    // The logout must finish on the phone even though every service call fails,
                    // ending at the login screen with no "(loading)" left behind.
                    string screen = phone.Do("menu", "tap Logout", "tap Yes", "wait [Username]");
                    Assert.StartsWith("==  ==\n[Username]", screen);
                    Assert.DoesNotContain("(loading)", screen);
                }
                // The cached credential must be gone, even though the server was never told.
                Assert.Null(await cxCache.AccessCredential.Collect());
            }
        }

        [Fact]
        public void LoggingOutOfflineKeepsTheLogOnThePhone()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                int before = Server.Output.Length;
                // While offline, the logout log cannot be sent. It must be kept in the phone's
                // database, as the next two checks prove.
                string screen = phone.Do("offline", "tap OK", "menu", "tap Logout", "tap Yes", "wait [Username]");
                Assert.StartsWith("==  ==\n[Username]", screen);
                Assert.StartsWith("Logout from ", App.Database.GetActivityLogs().Single(x => x.UserID == "officer1").Remark);
                Assert.DoesNotContain(Server.Output.Skip(before), x => x.Contains("Logout from"));

                using (var again = phone.Restart())
                    Assert.StartsWith("==  ==\n[Username]", again.Screen.Screen);
            }
        }
    }
}
