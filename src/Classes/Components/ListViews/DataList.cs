/*
 * The app's list view: rows are cells of the given ViewCell type, each as tall as its content,
 * with thin separators between them.
 */
using System;

using Xamarin.Forms;

using Shared.Settings.Styles;

namespace Shared.Classes.Components.ListViews
{
    public class DataList : ListView
    {
        public DataList(Type cellType)
        {
            ItemTemplate = new DataTemplate(cellType);
            HasUnevenRows = true;
            SeparatorVisibility = SeparatorVisibility.Default;
            SeparatorColor = Colors.Background.GrayLight;
            BackgroundColor = Color.White;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
