/*
 * Shows one transaction per row in three equal columns: date, item code and signed quantity, each
 * a third of the screen width. The constructor builds the controls once. OnBindingContextChanged
 * fills them by hand from the bound Container_Transaction rather than through bindings, so every
 * field shown must be written there. Errors in either step are logged to Insights and swallowed.
 */
using System;
using Xamarin.Forms;

using Shared.Classes.Components;
using Shared.Services.Logs;
using Shared.Classes.Optimizer;
using Shared.Settings.Styles;

namespace Shared.Modules.DataTemplates.Inventory
{
	public class InventorySearchResult : ViewCell
	{
		#region Layout
		StackLayout dateLayout;
		StackLayout wasteCodeLayout;
		StackLayout qtyLayout;
		StackLayout allLayout;

		cxLabel txtDate;
		cxLabel txtWasteCode;
		cxLabel txtQty;
		#endregion

		/// <summary>
		/// Holds the last bound transaction; it is replaced on each binding change.
		/// </summary>
		Container_Transaction ct;
		public InventorySearchResult()
		{ 
			try
			{
				#region Layout

				//* Date
				txtDate = new cxLabel {
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};
									
				dateLayout = new StackLayout{
					Padding = new Thickness(15, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Children = {
						txtDate,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/3
				};

				//* Waste Code
				txtWasteCode = new cxLabel {
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};

				wasteCodeLayout = new StackLayout{
					Padding = new Thickness(5, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Children = {
						txtWasteCode,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/3
				};

				//* Qty
				txtQty = new cxLabel {
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};

				qtyLayout = new StackLayout{
					Padding = new Thickness(5, 5, 20, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Children = {
						txtQty,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/3
				};

				//Layout
				allLayout = new StackLayout{
					Padding = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Orientation = StackOrientation.Horizontal,
					Children = {
						dateLayout,
						wasteCodeLayout,
						qtyLayout,
					},
				};

				View = allLayout;

				#endregion

			}
			catch (Exception ex)
			{
				Insights.Send("Layout", ex);
			}
		}


		protected override void OnBindingContextChanged()
		{
			try
			{
				base.OnBindingContextChanged();

				// A BindingContext that is not a Container_Transaction throws on this cast, and a
				// null one fails on ct.TransDate. Either way the labels keep their old text and
				// the error is logged.
				ct = (Container_Transaction)BindingContext;

				txtDate.Text = Converter.DateTimeToString(ct.TransDate);

				txtWasteCode.Text = ct.ItemCode;

				// The checks run in this order, so a TransType holding both signs shows " + ", and
				// "Add" is only tested when neither sign is present. For example, "Stock -" with
				// Qty 4 gives " - 4". When none matches, txtQty is not written and keeps its
				// earlier text, and a null TransType throws and is logged.
				if (ct.TransType.Contains("+"))
				{
					txtQty.Text = " + " + ct.Qty;
				}
				else if (ct.TransType.Contains("-"))
				{
					txtQty.Text = " - " + ct.Qty;
				}
				else if (ct.TransType.Contains("Add"))
				{
					txtQty.Text = " + " + ct.Qty;
				}
			}
			catch (Exception ex)
			{
				Insights.Send("OnBindingContextChanged", ex);
			}
		}
	}
}
