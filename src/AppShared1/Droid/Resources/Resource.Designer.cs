// The Resource class of the app's Android resources (Resources/layout/*.xml), with the ids that
// aapt gives them (aapt package -m -S Resources -M Properties/AndroidManifest.xml).
namespace AppShared1.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int SplashScreen = 0x7f020000;
            public const int Tabbar = 0x7f020001;
            public const int Toolbar = 0x7f020002;
        }
    }
}
