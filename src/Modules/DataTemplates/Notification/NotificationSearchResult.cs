/*
 * Shows one company per row in three equal columns: date, ID and name, each a third of the screen
 * width. The constructor builds the controls once, and OnBindingContextChanged writes the bound
 * container_company's Dates, ID and Name into them by hand. Each label is written on every call,
 * either with its value or with " - " when the value is null, empty or whitespace, so no text from
 * an earlier item stays behind. Errors are logged to Insights and swallowed.
 */
using System;
using Xamarin.Forms;

using Shared.Classes.Components;
using Shared.Services.Logs;
using Shared.Classes.Optimizer;
using Shared.Settings.Styles;

namespace Shared.Modules.DataTemplates.Notification
{
	public class NotificationSearchResult : ViewCell
	{
		#region Layout
		StackLayout dateLayout;
		StackLayout premiseIDLayout;
		StackLayout premiseNameLayout;
		StackLayout allLayout;

		cxLabel txtDate;
		cxLabel txtPremiseID;
		cxLabel txtPremiseName;
		#endregion

		/// <summary>
		/// Last bound company, replaced on each binding change.
		/// </summary>
		container_company cc;
		public NotificationSearchResult()
		{ 
			try
			{
				#region Layout
				//* Date
				txtDate = new cxLabel
				{
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};

				dateLayout = new StackLayout
				{
					Padding = new Thickness(5, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing = 0,
					Children = {
						txtDate,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/3
				};

				//* Premise ID
				txtPremiseID = new cxLabel
				{
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};

				premiseIDLayout = new StackLayout
				{
					Padding = new Thickness(5, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing = 0,
					Children = {
						txtPremiseID,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/3
				};

				//* Premise Name
				txtPremiseName = new cxLabel
				{
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};

				premiseNameLayout = new StackLayout
				{
					Padding = new Thickness(5, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing = 0,
					Children = {
						txtPremiseName,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/3
				};

				//Layout
				allLayout = new StackLayout
				{
					Padding = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing = 0,
					Orientation = StackOrientation.Horizontal,
					Children = {
						dateLayout,
						premiseIDLayout,
						premiseNameLayout,
					},
				};

				View = allLayout;

				#endregion

			}
			catch (Exception ex)
			{
				// If layout building fails partway, View stays unset and some label fields may be
				// null. The later writes to them then throw inside OnBindingContextChanged and are
				// logged there.
				Insights.Send("Layout", ex);
			}
		}

		protected override void OnBindingContextChanged()
		{
			try
			{
				base.OnBindingContextChanged();

				// A BindingContext of another type throws on this cast, and a null one throws on
				// cc.Dates. In both cases the labels are left unchanged and the error is logged.
				cc = (container_company)BindingContext;
				// IsNullOrWhiteSpace treats null, "" and "   " alike, so any of them shows as " -
				// ".
				if (!string.IsNullOrWhiteSpace(cc.Dates))
				{
					txtDate.Text = cc.Dates;
				}
				else
				{
					txtDate.Text = " - ";
				}

				if (!string.IsNullOrWhiteSpace(cc.ID))
				{
					txtPremiseID.Text = cc.ID;
				}
				else
				{
					txtPremiseID.Text = " - ";
				}

				if (!string.IsNullOrWhiteSpace(cc.Name))
				{
					txtPremiseName.Text = cc.Name;
				}
				else
				{
					txtPremiseName.Text = " - ";
				}
			}
			catch (Exception ex)
			{
				Insights.Send("OnBindingContextChanged", ex);
			}
		}
	}
}
