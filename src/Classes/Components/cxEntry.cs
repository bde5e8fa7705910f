/*
 * Gives Entry a placeholder text colour and a text alignment under the names the pages use; both
 * are bindable, two-way, and pass their value on to Entry's PlaceholderColor and
 * HorizontalTextAlignment.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxEntry : Entry
    {
        public cxEntry()
        {
        }

        /// <summary>
        /// Registered by name string, so the first argument must match the property name;
        /// Color.Default is the unset value.
        /// </summary>
        public static readonly BindableProperty PlaceholderTextColorProperty = BindableProperty.Create("PlaceholderTextColor", typeof(Color), typeof(cxEntry), Color.Default, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((cxEntry)b).PlaceholderColor = (Color)n);
        /// <summary>
        /// Defaults to Start, as Entry's own alignment does.
        /// </summary>
        public static readonly BindableProperty AlignmentProperty = BindableProperty.Create("Alignment", typeof(TextAlignment), typeof(cxEntry), TextAlignment.Start, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((cxEntry)b).HorizontalTextAlignment = (TextAlignment)n);

        public Color PlaceholderTextColor
        {
            get { return (Color)GetValue(PlaceholderTextColorProperty); }
            set { SetValue(PlaceholderTextColorProperty, value); }
        }

        public TextAlignment Alignment
        {
            get { return (TextAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }
    }
}
