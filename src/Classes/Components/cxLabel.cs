/*
 * Gives Label bindable FontFamily and FontSize values that bind two-way by default; getters and
 * setters go through GetValue and SetValue, so bindings see every change.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxLabel:Label
    {
        public cxLabel()
        {
        }

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create<cxLabel, String>(p => p.FontFamily, string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// Until set, FontSize reads -1 and FontFamily an empty string.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create<cxLabel, double>(p => p.FontSize, -1, BindingMode.TwoWay);

        public String FontFamily
        {
            get { return (String)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
    }
}
