/*
 * Thin lines that separate the rows of a page: borderX is a horizontal line of the given colour
 * and thickness that spans the width of its parent.
 */
using System;

using Xamarin.Forms;

namespace Shared.Settings.Styles.Pages
{
    public static class LayoutLine
    {
        public static View borderX(Color color, int thickness)
        {
            return new BoxView
            {
                Color = color,
                HeightRequest = thickness,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
        }
    }
}
