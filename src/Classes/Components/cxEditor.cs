/*
 * Gives Editor a bindable font family, font size, text colour and alignment, each two-way by
 * default and stored through GetValue and SetValue; the class applies none of them itself.
 */
using System;

using Shared.Classes.Optimizer;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxEditor : Editor
    {
        public cxEditor()
		{
		}

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create<cxEditor, String>(p => p.FontFamily, string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// Until set, FontSize reads -1.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create<cxEditor, double>(p => p.FontSize, -1, BindingMode.TwoWay);
        /// <summary>
        /// Unlike the expression overload above, this is registered by name string, so the first
        /// argument must match the property name; Color.Default is the unset value.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(cxEditor), Color.Default, BindingMode.TwoWay);
        /// <summary>
        /// Defaults to Start here, whereas cxButton's alignment defaults to Center.
        /// </summary>
        public static readonly BindableProperty AlignmentProperty = BindableProperty.Create("Alignment", typeof(TextAlignment), typeof(cxEditor), TextAlignment.Start, BindingMode.TwoWay);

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

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public TextAlignment Alignment
        {
            get { return (TextAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }
    }
}
