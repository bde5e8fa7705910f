/*
 * Font sizes in device-independent units: Base for values and menu items, DrawerTitle for the
 * smaller captions and column headers.
 */
using System;

namespace Shared.Settings.Styles
{
    public static class Sizes
    {
        public static class Font
        {
            public const double Base = 16;
            public const double DrawerTitle = 14;
        }
    }
}
