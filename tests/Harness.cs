// Test helpers: the server stand-in (one process on one port for the whole run, restarted for a
// clean seed with a fresh state file, or on the same state file), calls to it that fail, and the
// app started through the launcher on the text screen with a fresh data folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Disposables;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Android;
using Xunit;

namespace Tests
{
    public static class Server
    {
        static Process process;
        static string statePath;
        static readonly List<string> output = new List<string>();
        public static readonly string Url = "http://127.0.0.1:" + FreePort();

        static Server()
        {
            Environment.SetEnvironmentVariable("APP_SERVICE_URL", Url);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The lines that the server printed since its start (kept activity logs, access requests).</summary>
        public static string[] Output
        {
            get { lock (output) return output.ToArray(); }
        }

        public static void EnsureStarted()
        {
            if (process == null || process.HasExited)
                Start();
        }

        /// <summary>Starts the server anew, so that it answers from the seed alone, or from the seed and
        /// what the app changed before (the state file that the server wrote) when keepState is set.</summary>
        public static void Restart(bool keepState = false)
        {
            Stop();
            Start(keepState);
        }

        static void Start(bool keepState = false)
        {
            if (!keepState || statePath == null)
                statePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Built beside the tests: under --artifacts-path in bin/Server/<config>, else in stubs/Server/bin.
            string dll = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "Server", "debug", "Server.dll"));
            if (!File.Exists(dll))
            {
                string root = AppContext.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs", "Server")))
                    root = Path.GetDirectoryName(root);
                dll = Directory.GetFiles(Path.Combine(root, "stubs", "Server", "bin"), "Server.dll", SearchOption.AllDirectories).First();
            }
            lock (output) output.Clear();
            var info = new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url}") { RedirectStandardOutput = true, UseShellExecute = false };
            info.Environment["SERVER_STATE"] = statePath;
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            var uri = new Uri(Url);
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    using (new TcpClient(uri.Host, uri.Port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new Exception("the server stand-in did not start");
        }

        /// <summary>Until it is disposed, each service call of the app (or each call to AccessManager.svc
        /// alone) fails as it is made, as when the phone cannot open a channel to the service.</summary>
        public static IDisposable CallsFail(bool accessManagerOnly = false)
        {
            var endPoints = (accessManagerOnly ? new[] { "endPoint2" } : new[] { "endPoint", "endPoint2" })
                .Select(name => typeof(Shared.Services.WCF.AppAgent).GetField(name, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();
            var kept = endPoints.Select(field => (EndpointAddress)field.GetValue(null)).ToArray();
            for (int i = 0; i < endPoints.Length; i++)
                endPoints[i].SetValue(null, new EndpointAddress("https://" + kept[i].Uri.Authority + kept[i].Uri.PathAndQuery));
            return Disposable.Create(() =>
            {
                for (int i = 0; i < endPoints.Length; i++)
                    endPoints[i].SetValue(null, kept[i]);
            });
        }

        static void Stop()
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }

    /// <summary>The app on the text screen, as a person uses it.</summary>
    public sealed class Phone : IDisposable
    {
        public readonly string DataDir;
        public TextScreen Screen { get; private set; }

        Phone(string dataDir)
        {
            DataDir = dataDir;
        }

        /// <summary>Starts the app through the launcher, with a new data folder unless one is given, and
        /// waits until it shows the text (the login, unless a user is still logged in on the data folder).</summary>
        public static Phone Start(string dataDir = null, string shows = "Login")
        {
            Server.EnsureStarted();
            dataDir = dataDir ?? Directory.CreateTempSubdirectory("phone").FullName;
            Environment.SetEnvironmentVariable("APP_DATA_DIR", dataDir);
            Android.Phone.NetworkOn = true;
            Android.Phone.NextPicture = null;
            var phone = new Phone(dataDir);
            phone.Screen = TextScreen.Start(typeof(AppShared1.Droid.MainActivity).Assembly);
            phone.Do("wait " + shows);
            return phone;
        }

        /// <summary>Starts the app again on the same data folder.</summary>
        public Phone Restart(string shows = "Login")
        {
            Screen.Stop();
            return Start(DataDir, shows);
        }

        /// <summary>Runs the commands while the service calls fail: the screen after the last one must
        /// show the Request Failed alert and no loading panel.</summary>
        public void Fails(params string[] commands)
        {
            using (Server.CallsFail())
            {
                string screen = Do(commands.Append("wait Request Failed").ToArray());
                Assert.Contains("!! Request Failed: The request could not be completed. Please try again. [OK]", screen);
                Assert.DoesNotContain("(loading)", screen);
            }
        }

        /// <summary>Runs the commands; the screen after the last one.</summary>
        public string Do(params string[] commands)
        {
            string text = Screen.Screen;
            foreach (var command in commands)
            {
                text = Screen.Run(command);
                Assert.False(text.StartsWith("timeout:") || text.StartsWith("not found:"), command + "\n" + text);
            }
            return text;
        }

        /// <summary>Logs in and answers the dialogs that come with it, until the Premise Search page shows.</summary>
        public string LogIn(string user = "officer1", string password = "pass123")
        {
            Do("type Username = " + user, "type Password = " + password, "tap Login", "wait Premise Search");
            if (Screen.Screen.Contains("!! Download Succeed"))
                Do("tap OK");
            return Screen.Screen;
        }

        public void Dispose()
        {
            Screen.Stop();
        }
    }
}
