/*
 * Creates the one local Database when the app object is built and checks the data connection when
 * the app starts. The static cached fields hold session values that other code reads, such as the
 * credential and location used by Logs.
 */
using Shared.Classes.Cache;
using Shared.Classes.Connection;
using Shared.ConnSQL;
using Xamarin.Forms;

namespace AppShared1
{
    public class App : Application
    {
        public static IAccessCredential cachedAccessCredential { get; set; }
        public static ILocations cachedLocation { get; set; }
        public static ISignatureAppkey cacheSignatureAppkey { get; set; }
        public static IState cachedState { get; set; }
        public static ITypeOfLicense cachedTypeOfLicense { get; set; }
        public static IWasteCode cachedWasteCode { get; set; }
        public static ILicenseCategory cachedLicenseCategory { get; set; }

        public static Database Database { get; private set; }

        public App()
        {
            // This is set before MainPage, so RootPage and the pages it builds can already use
            // App.Database.
            Database = new Database();
            MainPage = new RootPage();
        }

        protected override void OnStart()
        {
            Connectivity.CheckDataConnection();
        }
    }
}
