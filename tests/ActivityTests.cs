/*
 * Checks activity logging and error reporting on a simulated phone. Logs made offline are kept in
 * the phone's database and sent after an online restart, and logs the service refuses stay behind.
 * The DEVICE_LOCATION position travels with the logs. Error reports go to insights.log, with
 * network errors left out, and errors are also written to MFORCE_ERROR_LOG.txt. Sending logs and
 * writing the error file happen outside the command that caused them, so the tests poll with short
 * sleeps before asserting.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AppShared1;
using Shared.Classes.Connection;
using Shared.Services.Logs;
using Xunit;

namespace Tests
{
    public class ActivityTests
    {
        // Waits until the server stand-in printed a kept activity log that holds all the parts.
        static string LogReachingServer(params string[] parts)
        {
            // It polls for up to 300 rounds of 100 ms, about 30 seconds. On failure it throws with
            // the whole server output so the missing line can be found.
            for (int i = 0; i < 300; i++)
            {
                // parts.All(x.Contains) requires every part to appear in the same line.
                var line = Server.Output.FirstOrDefault(x => x.StartsWith("activity-log") && parts.All(x.Contains));
                if (line != null) return line;
                Thread.Sleep(100);
            }
            throw new Exception("no activity log with " + string.Join(", ", parts) + " reached the server:\n" + string.Join("\n", Server.Output));
        }

        [Fact]
        public void SearchesAndScansMadeOfflineReachTheServerOnceTheAppIsBackOnline()
        {
            Server.Restart();
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                phone.Do("offline", "tap OK", "type Premise Name = HIJAU", "tap Search", "wait HIJAU RECOVERY",
                    "back", "menu", "tap Waste Label", "tap ic_ScanLabel");
                // Nothing may reach the server while the phone is offline.
                Assert.DoesNotContain(Server.Output, x => x.Contains("search premise offline"));

                using (var again = phone.Restart("Premise Search"))
                {
                    // With no DEVICE_LOCATION set, the two fields after the device id are 0 and 0.
                    // The position test sees 3.0738 and 101.5183 in the same place.
                    Assert.StartsWith("activity-log\tofficer1\t356938035643809\t0\t0\t", LogReachingServer("search premise offline : HIJAU"));
                    LogReachingServer("scan waste label");
                    // Sent logs are removed from the database after delivery, so this waits up to
                    // 5 seconds for that before asserting empty.
                    for (int i = 0; i < 50 && App.Database.GetActivityLogs().Count > 0; i++)
                        Thread.Sleep(100);
                    Assert.Empty(App.Database.GetActivityLogs());
                }
            }
        }

        [Fact]
        public void LogsThatTheServiceRefusesStayOnThePhone()
        {
            Server.Restart();
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                phone.Do("offline", "tap OK", "type Premise Name = HIJAU", "tap Search", "wait HIJAU RECOVERY");
                Server.Restart();

                using (var again = phone.Restart("Request Timed Out"))
                {
                    again.Do("tap Cancel");
                    Assert.Equal("search premise offline : HIJAU", App.Database.GetActivityLogs().Single().Remark);
                }
            }
        }

        [Fact]
        public void TheDevicePositionGoesWithTheLoginAndTheKeptLogs()
        {
            Server.Restart();
            // DEVICE_LOCATION gives the position as "latitude,longitude". The login log must carry
            // it, and so must a log kept offline.
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", "3.0738,101.5183");
            try
            {
                using (var phone = Phone.Start())
                {
                    phone.LogIn();
                    LogReachingServer("\t3.0738\t101.5183\t", "Login using");
                    phone.Do("offline", "tap OK", "type Premise Name = HIJAU", "tap Search", "wait HIJAU RECOVERY");
                    var log = App.Database.GetActivityLogs().Single();
                    Assert.Equal(("3.0738", "101.5183"), (log.Latitude, log.Longitude));
                }
            }
            finally
            {
                // Cleared so that other tests see no position.
                Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
            }
        }

        [Fact]
        public void ErrorsAreReportedWithTheDeviceDataAndKeptInTheErrorLog()
        {
            using (var phone = Phone.Start())
            {
                // The same exception goes to both paths: Insights.Send writes the report to
                // insights.log, and ErrorLog.Save writes MFORCE_ERROR_LOG.txt.
                Insights.Send("Search", new InvalidOperationException("the list broke"));
                ErrorLog.Save("Search", new InvalidOperationException("the list broke"));

                string report = File.ReadAllText(Path.Combine(phone.DataDir, "insights.log"));
                Assert.Contains("System.InvalidOperationException: the list broke", report);
                Assert.Contains("error log = Search: System.InvalidOperationException: the list broke", report);
                Assert.Contains("phone model = Linux " + Environment.MachineName, report);
                Assert.Contains("platform = Android", report);
                Assert.Contains("os Version = REL 29(10)", report);
                string errorLog = Path.Combine(phone.DataDir, "MFORCE_ERROR_LOG.txt");
                // The error file is written some time after the call, so this waits up to 5
                // seconds for it to exist and hold text.
                for (int i = 0; i < 50 && !(File.Exists(errorLog) && new FileInfo(errorLog).Length > 0); i++)
                    Thread.Sleep(100);
                Assert.StartsWith("Search : System.InvalidOperationException: the list broke", File.ReadAllText(errorLog));
            }
        }

        [Fact]
        public void ErrorsOfTheNetworkAreNotReported()
        {
            using (var phone = Phone.Start())
            {
                // Timeouts, "no endpoint listening" and IOException messages count as network
                // errors and are skipped. The check relies on insights.log not existing before
                // these calls.
                Insights.Send("Search", new TimeoutException("The request channel timed out while waiting for a reply"));
                Insights.Send("Search", new Exception("There was no endpoint listening at the address"));
                Insights.Send("Search", new Exception("An IOException occurred"));
                Assert.False(File.Exists(Path.Combine(phone.DataDir, "insights.log")));
            }
        }

        [Fact]
        public async Task LosingTheNetworkShowsTheConnectionLostAlert()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                string screen = phone.Do("offline");
                // Exactly one alert line is expected, so going offline must not raise the alert
                // twice.
                Assert.Single(screen.Split('\n'), x => x.StartsWith("!! Connection lost: Please ensure that you have network connectivity and try again. [OK]"));
                Assert.False(await Connectivity.CheckServiceReachable());
                phone.Do("tap OK", "online");
                Assert.True(await Connectivity.CheckServiceReachable());
            }
        }

        [Fact]
        public void TheBackButtonOnATopPageAsksToQuitAndYesEndsTheApp()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                // On a top page such as Premise Search, back asks to quit. No stays on the page,
                // and Yes ends the app.
                Assert.Contains("!! Quit: Do you want to quit the app? [Yes/No]", phone.Do("back"));
                Assert.StartsWith("== Premise Search ==", phone.Do("tap No"));
                phone.Do("back", "tap Yes");
                Assert.True(phone.Screen.Ended);
            }
        }
    }
}
