/*
 * Gives Button a bindable FontFamily string, default empty, and a TextAlignment defaulting to
 * Center, both two-way; the class only stores these values and applies neither itself.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxButton:Button
    {
        public cxButton()
        {
        }

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create<cxButton, String>(p => p.FontFamily, string.Empty, BindingMode.TwoWay);

        public String FontFamily
        {
            get { return (String)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// Registered by name string, so the first argument must match the property name.
        /// </summary>
        public static readonly BindableProperty AlignmentProperty = BindableProperty.Create("Alignment",typeof(TextAlignment), typeof(cxButton), TextAlignment.Center, BindingMode.TwoWay);

        public TextAlignment Alignment
        {
            get { return (TextAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }
    }
}
