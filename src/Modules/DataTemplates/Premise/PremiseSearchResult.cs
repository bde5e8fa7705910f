/*
 * Shows one company per row with its name and a shortened address side by side, each column half
 * the screen width. Unlike the other result rows, the labels are filled by bindings to ID, Name
 * and Address set up in the constructor. OnAppearing then rewrites that text: values of length 0
 * or 1 become " - ", and long addresses are cut to 25 characters. Errors are logged to Insights
 * and swallowed.
 */
using System;
using Xamarin.Forms;

using Shared.Classes.Components;
using Shared.Services.Logs;
using Shared.Classes.Optimizer;
using Shared.Settings.Styles;

namespace Shared.Modules.DataTemplates.Premise
{
	public class PremiseSearchResult : ViewCell
	{
		#region Layout
		StackLayout premiseIDLayout;
		StackLayout premiseNameLayout;
		StackLayout addressLayout;

		StackLayout allLayout;

		cxLabel txtPremiseID;
		cxLabel txtPremiseName;
		cxLabel txtAddress;
		#endregion

		container_company cc;
		public PremiseSearchResult()
		{ 
			try
			{
				#region Layout

				//* Premise ID
				txtPremiseID = new cxLabel {
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};
				txtPremiseID.SetBinding(cxLabel.TextProperty, "ID");

				premiseIDLayout = new StackLayout{
					Padding = new Thickness(5, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Children = {
						txtPremiseID,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2
				};

				//* Premise Name
				txtPremiseName = new cxLabel {
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};
				txtPremiseName.SetBinding(cxLabel.TextProperty, "Name");

				premiseNameLayout = new StackLayout{
					Padding = new Thickness(10, 5, 5, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Children = {
						txtPremiseName,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2
				};

				//* Address 
				txtAddress = new cxLabel {
					FontSize = Sizes.Font.Base,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black,
				};
				// The address passes through MediumTruncateConverter on its way to the label,
				// before OnAppearing applies its own 25-character cut.
				txtAddress.SetBinding(cxLabel.TextProperty, 
									  new Binding("Address", converter: new AppShared1.MediumTruncateConverter()));
									
				addressLayout = new StackLayout{
					Padding = new Thickness(5, 5, 10, 5),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Children = {
						txtAddress,
					},
					WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2
				};

				//Layout

				allLayout = new StackLayout{
					Padding = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Spacing =  0,
					Orientation = StackOrientation.Horizontal,
					Children = {
						premiseNameLayout,
						addressLayout,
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

		/// <summary>
		/// Works on the label text as it stands when the cell appears, not on the bound item
		/// itself.
		/// </summary>
		protected override void OnAppearing()
		{
			try
			{
				// The ?? "" turns a null Text into an empty string so Length can be read. Text of
				// length 0 or 1, such as a lone space, is replaced with " - ".
				if((txtPremiseID.Text ?? "").Length <= 1){
					txtPremiseID.Text = " - ";
				}

				if((txtPremiseName.Text ?? "").Length <= 1){
					txtPremiseName.Text = " - ";
				}
				
				if((txtAddress.Text ?? "").Length <= 1){
					txtAddress.Text = " - ";
				}
				else if(txtAddress.Text.Length >= 25){
					txtAddress.Text = txtAddress.Text.Substring (0, 25) + "...";
				}
			}
			catch (Exception ex)
			{
				Insights.Send("OnAppearing", ex);
			}
		}
	}
}
