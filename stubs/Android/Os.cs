// Stand-in for Mono.Android's Android.OS (Bundle, Build, Process) and Android.Views (Window): the
// phone's make is this machine's name, its Android version a fixed one (10, API level 29).
using System;

namespace Android.OS
{
    /// <summary>Saved state; the stand-in phone never saves any, so activities get null.</summary>
    public sealed class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        Q = 29
    }

    public static class Build
    {
        public static string Manufacturer => "Linux";

        public static string Model => Environment.MachineName;

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;

            public static string Release => "10";

            public static string Codename => "REL";
        }
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;

        /// <summary>Killing the app's own process ends the app.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid()) Launcher.Current?.End();
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 0x400,
        ForceNotFullscreen = 0x800
    }

    /// <summary>The activity's window; the text screen has no status bar, so the flags change nothing.</summary>
    public sealed class Window
    {
        public void AddFlags(WindowManagerFlags flags)
        {
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
        }
    }
}
