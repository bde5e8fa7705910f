// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android.dll): Forms.Init and
// FormsAppCompatActivity. Without a renderer, Init gives Xamarin.Forms the phone's main thread, timers,
// ticker, screen and system resources; LoadApplication puts the app's pages on the text screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public enum AndroidTitleBarVisibility
    {
        Default,
        Never
    }

    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            var main = activity.Launcher.Main;
            Device.PlatformServices = new PlatformServices(main);
            Device.Info = new PhoneScreen();
            Device.SetIdiom(TargetIdiom.Phone);
            Ticker.SetDefault(new PhoneTicker(main));
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
        }

        /// <summary>The text screen has no title bar to hide.</summary>
        public static void SetTitleBarVisibility(AndroidTitleBarVisibility visibility)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;

        public static int ToolbarResource { get; set; }

        public static int TabLayoutResource { get; set; }

        /// <summary>The app's pages, once LoadApplication has run.</summary>
        internal PageHost Pages { get; private set; }

        protected void LoadApplication(Application application)
        {
            Xamarin.Forms.Application.Current = this.application = application;
            Pages = new PageHost(application, Launcher.Main);
        }

        protected override void OnStart()
        {
            base.OnStart();
            application?.SendStart();
        }

        /// <summary>Back goes to the page on top: it closes an open drawer, else the page handles it
        /// (pages pop navigation pages), else a modal page is popped, else the activity finishes.</summary>
        internal override void OnBackPressed()
        {
            var top = Pages.Top;
            var drawer = PageHost.Path(top).OfType<FlyoutPage>().FirstOrDefault(f => f.IsPresented);
            if (drawer != null)
                drawer.IsPresented = false;
            else if (!top.SendBackButtonPressed())
            {
                if (top != application.MainPage) application.NavigationProxy.PopModalAsync();
                else base.OnBackPressed();
            }
        }

        internal override void Refresh() => Pages?.Refresh();
    }

    /// <summary>
    /// What the renderer does with pages: keeps the modal stack (Application.NavigationProxy.Inner)
    /// and sends Appearing and Disappearing as pages come on and leave the screen.
    /// </summary>
    sealed class PageHost : INavigation
    {
        readonly Application application;
        readonly MainThread main;
        readonly List<Page> modals = new List<Page>();
        List<Page> shown = new List<Page>();

        public PageHost(Application application, MainThread main)
        {
            this.application = application;
            this.main = main;
            application.NavigationProxy.Inner = this;
        }

        /// <summary>The page on top: the newest modal page, else the main page.</summary>
        public Page Top => modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;

        /// <summary>The pages that a person sees, outermost first: a navigation page's current page,
        /// a drawer page's master while it is presented, else its detail.</summary>
        public static IEnumerable<Page> Path(Page page)
        {
            for (; page != null; page = Inner(page))
                yield return page;
        }

        static Page Inner(Page page)
        {
            if (page is FlyoutPage drawer) return drawer.IsPresented ? drawer.Flyout : drawer.Detail;
            return (page as IPageContainer<Page>)?.CurrentPage;
        }

        /// <summary>Sends Disappearing to the pages that left the screen, then Appearing to those on it
        /// now (a drawer page shows both its master and its detail, as on Android).</summary>
        public void Refresh()
        {
            var now = new List<Page>();
            OnScreen(Top, now);
            var gone = shown.Where(p => !now.Contains(p)).ToList();
            var come = now.Where(p => !shown.Contains(p)).ToList();
            shown = now;
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in come)
            {
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }

        static void OnScreen(Page page, List<Page> pages)
        {
            if (page == null) return;
            pages.Add(page);
            if (page is FlyoutPage drawer)
            {
                OnScreen(drawer.Flyout, pages);
                OnScreen(drawer.Detail, pages);
            }
            else
                OnScreen((page as IPageContainer<Page>)?.CurrentPage, pages);
        }

        public IReadOnlyList<Page> ModalStack => modals;

        public IReadOnlyList<Page> NavigationStack => Array.Empty<Page>();

        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            modals.Add(page);
            return Shown();
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public async Task<Page> PopModalAsync(bool animated)
        {
            var page = modals[modals.Count - 1];
            modals.RemoveAt(modals.Count - 1);
            await Shown();
            return page;
        }

        // The modal change is on the screen once the main thread has taken its next step.
        Task Shown()
        {
            var done = new TaskCompletionSource<bool>();
            main.Post(() => done.SetResult(true));
            return done.Task;
        }

        public Task PushAsync(Page page) => throw Global("PushAsync");

        public Task PushAsync(Page page, bool animated) => throw Global("PushAsync");

        public Task<Page> PopAsync() => throw Global("PopAsync");

        public Task<Page> PopAsync(bool animated) => throw Global("PopAsync");

        public Task PopToRootAsync() => throw Global("PopToRootAsync");

        public Task PopToRootAsync(bool animated) => throw Global("PopToRootAsync");

        public void InsertPageBefore(Page page, Page before) => throw Global("InsertPageBefore");

        public void RemovePage(Page page) => throw Global("RemovePage");

        static Exception Global(string what)
            => new InvalidOperationException(what + " is not supported globally on Android, please use a NavigationPage.");
    }

    sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly MainThread main;

        public PlatformServices(MainThread main)
        {
            this.main = main;
        }

        public string RuntimePlatform => Device.Android;

        public bool IsInvokeRequired => !main.IsCurrent;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => main.Post(action);

        public Ticker CreateTicker() => new PhoneTicker(main);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Body: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("The phone has no isolated storage.");

        public void OpenUriAction(Uri uri) => throw new NotSupportedException("The phone has no browser.");

        /// <summary>Runs callback on the main thread after each interval until it returns false.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => main.Post(() =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => Launcher.Current?.End();

        /// <summary>Nothing is drawn, so a view asks for a line of the screen's width at most.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => new SizeRequest(new Size(Math.Min(widthConstraint, 360), Math.Min(heightConstraint, 40)));
    }

    /// <summary>Animation frames: every 16 ms on the main thread while an animation runs.</summary>
    sealed class PhoneTicker : Ticker
    {
        readonly MainThread main;
        Timer timer;

        public PhoneTicker(MainThread main)
        {
            this.main = main;
        }

        protected override void EnableTimer() => timer = new Timer(_ => main.Post(() => SendSignals()), null, 16, 16);

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>A phone screen of 360 x 640 at scale 3.</summary>
    sealed class PhoneScreen : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
