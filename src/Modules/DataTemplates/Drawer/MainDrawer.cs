/*
 * Builds the row used for each side-menu item: a 30 by 30 image beside a label. Both are filled by
 * binding to the item's ImageSource and Title properties, the same names the drawer data source
 * sets. The layout is created once in the constructor, and only the bound values change per item.
 */
using System;
using Xamarin.Forms;

using Shared.Classes.Components;
using Shared.Services.Logs;
using Shared.Settings.Styles;

namespace Shared.Modules.DataTemplates.Drawer
{
	public class MainDrawer : ViewCell
	{
		public MainDrawer()
		{
			try
			{
				Image image = new Image{ 
					HeightRequest = 30,
					WidthRequest = 30,
					Aspect = Aspect.AspectFill,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
				};
				image.SetBinding(Image.SourceProperty, "ImageSource");

				StackLayout topLayout = new StackLayout{
					Padding = new Thickness (15, 0, 15, 0),
					Children = { image },
					HorizontalOptions = LayoutOptions.Start,
					Orientation = StackOrientation.Horizontal,
					Spacing = 0
				};

				cxLabel menuLabel = new cxLabel { 
					FontFamily = Fonts.BaseLight, 
					FontSize = Sizes.Font.Base,
					TextColor = Colors.Font.Base,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
				};
				menuLabel.SetBinding(cxLabel.TextProperty, "Title");

				StackLayout allLayout = new StackLayout{
					Padding = new Thickness (10, 10, 10, 10),
					Children = { topLayout, menuLabel },
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					Orientation = StackOrientation.Horizontal,
					Spacing = 0
				};

				// If any step above throws, View is never set and the cell has no content; the
				// failure is only logged.
				View = allLayout;
			}
			catch (Exception ex)
			{
				Insights.Send("Layout", ex);
			}
		}
	}
}
