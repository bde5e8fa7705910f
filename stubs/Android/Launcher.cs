// Stand-in for the phone's launcher and the app's activity stack: starts the activity marked
// MainLauncher, starts and finishes activities on the main thread, shows the dialer, ends the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;

namespace Android
{
    sealed class Launcher
    {
        readonly List<Activity> activities = new List<Activity>();
        volatile bool ended;

        Launcher(Assembly app)
        {
            App = app;
            Main = new MainThread(() => Top?.Refresh(), Crashed);
        }

        /// <summary>The app running on the phone; null before the first start.</summary>
        public static Launcher Current { get; private set; }

        public Assembly App { get; }

        public MainThread Main { get; }

        /// <summary>The application context (Application.Context).</summary>
        public Application Context { get; private set; }

        /// <summary>The app's name: the label of its launcher activity.</summary>
        public string Label { get; private set; }

        /// <summary>The number on the dialer, null while the dialer is closed.</summary>
        public string Dialed { get; set; }

        /// <summary>Set when the app crashed: what the phone says about it.</summary>
        public string Crash { get; private set; }

        public bool Ended => ended;

        /// <summary>The activity on top: the newest one not finished.</summary>
        public Activity Top
        {
            get { lock (activities) return activities.LastOrDefault(); }
        }

        /// <summary>Starts the app's launcher activity (the app before it has ended).</summary>
        public static Launcher Launch(Assembly app)
        {
            var launcher = Current = new Launcher(app);
            launcher.Context = new Application();
            var main = app.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            launcher.Label = main.GetCustomAttribute<ActivityAttribute>().Label;
            launcher.StartActivity(main);
            return launcher;
        }

        /// <summary>Creates the activity on the main thread and calls OnCreate, then OnStart.</summary>
        public void StartActivity(Type type)
        {
            Main.Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(type);
                lock (activities) activities.Add(activity);
                activity.Launch();
            });
        }

        /// <summary>Stops and ends the activity on the main thread; the app ends with its last activity.</summary>
        public void Finish(Activity activity)
        {
            Main.Post(() =>
            {
                activity.Stop();
                bool last;
                lock (activities) last = activities.Remove(activity) && activities.Count == 0;
                if (last) End();
            });
        }

        public void End()
        {
            ended = true;
            Main.Stop();
        }

        void Crashed(Exception e)
        {
            Console.Error.WriteLine(e);
            Crash = "!! " + Label + " has stopped: " + e.GetType().Name + ": " + e.Message;
            End();
        }
    }
}
