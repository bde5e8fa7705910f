/*
 * The app's colours: a green brand with dark green buttons, pale green and yellow panels for
 * search fields, grey for placeholders and disabled states.
 */
using System;

using Xamarin.Forms;

namespace Shared.Settings.Styles
{
    public static class Colors
    {
        public static class Background
        {
            /// <summary>Section headers (white text on it) and separator lines.</summary>
            public static readonly Color Accent = Color.FromHex("#2E7D32");
            /// <summary>The brand colour, e.g. title bars.</summary>
            public static readonly Color Brand = Color.FromHex("#1B5E20");
            /// <summary>Buttons and page backgrounds behind white text.</summary>
            public static readonly Color Dark = Color.FromHex("#004D40");
            /// <summary>Placeholders and disabled controls.</summary>
            public static readonly Color DarkGray = Color.FromHex("#9E9E9E");
            public static readonly Color GrayLight = Color.FromHex("#EEEEEE");
            /// <summary>The column header row above a result list.</summary>
            public static readonly Color HeaderListView = Color.FromHex("#C8E6C9");
            public static readonly Color LightGreen = Color.FromHex("#E8F5E9");
            public static readonly Color LightYellow = Color.FromHex("#FFF9C4");
        }

        public static class Font
        {
            public static readonly Color Base = Color.FromHex("#212121");
        }
    }
}
