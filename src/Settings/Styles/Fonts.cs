/*
 * The font families of the app (Android system families): Base for plain text, BaseLight for
 * captions, BaseBoldSemi for values and headings, BaseBold for strong titles.
 */
using System;

namespace Shared.Settings.Styles
{
    public static class Fonts
    {
        public const string Base = "sans-serif";
        public const string BaseLight = "sans-serif-light";
        public const string BaseBoldSemi = "sans-serif-medium";
        public const string BaseBold = "sans-serif-black";
    }
}
