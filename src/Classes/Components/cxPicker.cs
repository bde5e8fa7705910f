/*
 * Gives Picker a bindable text alignment, two-way, that it passes on to HorizontalTextAlignment.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxPicker : Picker
    {
        public cxPicker()
        {
        }

        /// <summary>
        /// Registered by name string, so the first argument must match the property name.
        /// </summary>
        public static readonly BindableProperty AlignmentProperty = BindableProperty.Create("Alignment", typeof(TextAlignment), typeof(cxPicker), TextAlignment.Start, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((cxPicker)b).HorizontalTextAlignment = (TextAlignment)n);

        public TextAlignment Alignment
        {
            get { return (TextAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }
    }
}
