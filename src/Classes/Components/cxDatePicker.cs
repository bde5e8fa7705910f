/*
 * Gives DatePicker a bindable text alignment, two-way. DatePicker has no alignment of its own in
 * Xamarin.Forms 5, so the value is only stored, for a renderer to apply.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxDatePicker : DatePicker
    {
        public cxDatePicker()
        {
        }

        /// <summary>
        /// Registered by name string, so the first argument must match the property name.
        /// </summary>
        public static readonly BindableProperty AlignmentProperty = BindableProperty.Create("Alignment", typeof(TextAlignment), typeof(cxDatePicker), TextAlignment.Start, BindingMode.TwoWay);

        public TextAlignment Alignment
        {
            get { return (TextAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }
    }
}
