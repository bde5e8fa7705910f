// Stand-in for Mono.Android's Android.App: the activity, its [Activity] attribute and the application
// context. The launcher (Launcher.cs) creates activities and runs their lifecycle on the main thread.
using System;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Icon { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        /// <summary>The application that the activity belongs to.</summary>
        public Application Application => Launcher.Context;

        /// <summary>Shows a layout of the app's resources: the text screen shows the activity's label.</summary>
        public void SetContentView(int layoutResID)
        {
        }

        public void Finish() => Launcher.Finish(this);

        /// <summary>The activity's label, for the text screen's title.</summary>
        internal string Label => GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? Launcher.Label;

        internal void Launch()
        {
            OnCreate(null);
            OnStart();
        }

        internal void Stop() => OnStop();

        /// <summary>The phone's back button: finishes the activity.</summary>
        internal virtual void OnBackPressed() => Finish();

        /// <summary>Brings what the activity shows up to date, after each step of the main thread.</summary>
        internal virtual void Refresh()
        {
        }
    }

    public class Application : Context
    {
        /// <summary>The running app's application context.</summary>
        public static Context Context => Android.Launcher.Current?.Context;
    }
}
