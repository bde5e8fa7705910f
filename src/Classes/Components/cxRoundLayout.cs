/*
 * Puts a view into a rounded box for a popup: Inflate(content, width, height, radius, padding,
 * borderColor, backgroundColor) gives a RelativeLayout, centred in its parent, holding a Frame
 * `width` wide and at least `height` high (taller if the content needs it), with corners of
 * `radius`, `padding` between the frame's edge and the content, and the two colours.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public static class cxRoundLayout
    {
        public static RelativeLayout Inflate(View content, int width, int height, int radius, int padding, Color borderColor, Color backgroundColor)
        {
            Frame frame = new Frame
            {
                Content = content,
                CornerRadius = radius,
                Padding = new Thickness(padding),
                BorderColor = borderColor,
                BackgroundColor = backgroundColor,
                HasShadow = false,
                IsClippedToBounds = true
            };

            RelativeLayout layout = new RelativeLayout
            {
                WidthRequest = width,
                MinimumHeightRequest = height,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            layout.Children.Add(frame,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.Constant(width),
                Constraint.RelativeToParent(parent => Math.Max(height, frame.Measure(width, double.PositiveInfinity).Request.Height)));

            return layout;
        }
    }
}
