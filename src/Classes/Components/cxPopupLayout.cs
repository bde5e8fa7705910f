/*
 * A layout that can show a popup over its content: ShowPopup lays the given view, centred on a
 * dimmed cover, on top of Content (which stays visible underneath); DismissPopup takes it away.
 * The same popup view may be shown again after it was dismissed.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxPopupLayout : ContentView
    {
        private readonly Grid layers;
        private readonly ContentView cover;
        private View content;

        public cxPopupLayout()
        {
            this.cover = new ContentView
            {
                Padding = new Thickness(20),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.5)
            };

            this.layers = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            base.Content = this.layers;
        }

        /// <summary>
        /// The view under the popup.
        /// </summary>
        public new View Content
        {
            get { return this.content; }
            set
            {
                if (this.content != null)
                    this.layers.Children.Remove(this.content);

                this.content = value;

                if (value != null)
                    this.layers.Children.Insert(0, value);
            }
        }

        public bool IsPopupActive
        {
            get { return this.layers.Children.Contains(this.cover); }
        }

        public void ShowPopup(View popupView)
        {
            DismissPopup();

            this.cover.Content = popupView;
            this.layers.Children.Add(this.cover);
        }

        public void DismissPopup()
        {
            if (IsPopupActive)
                this.layers.Children.Remove(this.cover);

            this.cover.Content = null;
        }
    }
}
