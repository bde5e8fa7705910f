/*
 * Builds a download-progress panel: a bordered card with a title bar, a fixed explanatory message,
 * a progress bar and a "current / total" counter. Download() creates every control, stores the bar
 * and the three changing labels in the public properties, and returns the outer layout. The
 * class's own StackLayout base is never given these children. Callers must call Download() and add
 * its result to a page before setting downloadBar.Progress or the label texts, because the
 * properties stay null until then and each later call replaces them with new controls.
 */
using System;
using Xamarin.Forms;
using Shared.Classes.Components;
using Shared.Settings.Styles;
using Shared.Settings;
using S = Shared.Settings.Constants;
using SC = Shared.Settings.Constants.PropertyConstants;
using SF = Shared.Settings.Constants.FileConstants;

namespace Shared.Modules.Objects {
    public class DownloadProgress : StackLayout {

        /// <summary>
        /// Fraction of the download done; a ProgressBar takes values from 0.0 to 1.0, and
        /// Download() starts it at 0.0.
        /// </summary>
        public ProgressBar downloadBar { get; set; }
        public cxLabel txtTitle { get; set; }
        /// <summary>
        /// Left-hand number of the counter shown as "current / total"; starts as "0".
        /// </summary>
        public cxLabel txtUpdatingFile { get; set; }
        /// <summary>
        /// Right-hand total of that counter; also starts as "0".
        /// </summary>
        public cxLabel txtTotalFiles { get; set; }

        public StackLayout Download() {
            downloadBar = new ProgressBar { Progress = 0.0, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.White, Opacity = 5 };

            txtTitle = new cxLabel { Text = "", FontFamily = Fonts.BaseBoldSemi, FontSize = 16, TextColor = Color.White, BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Start };
            StackLayout titleStack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, Padding = new Thickness(10, 5, 10, 5), BackgroundColor = Colors.Background.Accent, Children = { txtTitle } };

            cxLabel txtTotalsDesc = new cxLabel { Text = "Downloading additional data. Please wait a moment.", FontFamily = Fonts.BaseLight, FontSize = 12, TextColor = Color.Black, BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Start };
            var stackTotalDesc = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, Padding = new Thickness(10, 0, 10, 0), BackgroundColor = Color.White, Children = { txtTotalsDesc } };

            txtUpdatingFile = new cxLabel { Text = "0", FontFamily = Fonts.BaseLight, TextColor = Color.Black, BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.End };
            txtTotalFiles = new cxLabel { Text = "0", FontFamily = Fonts.BaseLight, TextColor = Color.Black, BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.End };
            // Counter row holding txtUpdatingFile, a literal " / " label and txtTotalFiles side by
            // side, so values 3 and 10 read "3 / 10"; EndAndExpand pushes the row to the right.
            var stackTotals = new StackLayout { HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal, Padding = new Thickness(20, 0, 0, 0), BackgroundColor = Color.White, Children = { txtUpdatingFile, new cxLabel { Text = " / ", FontFamily = Fonts.Base, TextColor = Color.Black, BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.End }, txtTotalFiles } };

            // The black background of the outer layout shows through its 3-unit padding around the
            // white inner layout and forms a black border; inside it, the title bar, the message
            // and the bar-plus-counter row stack from top to bottom.
            var stackBack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Padding = new Thickness(3, 3, 3, 3), BackgroundColor = Color.Black, Children = { new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Padding = new Thickness(0, 0, 0, 0), BackgroundColor = Color.White, Children = { titleStack, stackTotalDesc,
                new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, Padding = new Thickness(10, 0, 10, 0), BackgroundColor = Color.White, Children = { downloadBar, stackTotals } }
                } } }
            };

            return stackBack;
        }
    }
}
