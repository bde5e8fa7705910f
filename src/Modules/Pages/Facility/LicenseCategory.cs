/*
 * Lists license categories and returns the one the user picks to the page that opened it. The
 * list's items are the List passed to the constructor, bound in OnAppearing rather than at
 * construction. Tapping a row packs its code and description into one string, publishes it through
 * MessagingCenter under "LicenseCategory" and pops this page. Hardware back pops without sending
 * anything.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Shared.Settings.Libraries;
using Shared.Classes;
using Shared.Services.WCF;
using Shared.Classes.Optimizer;
using Shared.Classes.Components.ListViews;
using Shared.Settings;

namespace Shared.Modules.Pages.Facility
{
	public class LicenseCategory :  ContentPage 
	{

		string contPageTitle;
		List<Container_LicenseCategory> contLicenseCategory = new List<Container_LicenseCategory> ();

		public ListView licenseCategoryLV { get; set; }

		public LicenseCategory (string pageTitle, List<Container_LicenseCategory>   licenseCategory )
		{
			try   
			{
				contPageTitle = pageTitle ;
				contLicenseCategory = licenseCategory;

				this.Title  = contPageTitle; 

				// Pull-to-refresh is off; the list shows only the collection given to the
				// constructor.
				licenseCategoryLV = new DataList (typeof(Modules.DataTemplates.LicenseCategory.LicenseCategory));

				licenseCategoryLV.IsPullToRefreshEnabled = false;

				StackLayout allLayout = new StackLayout
					{
						Spacing = 0,
						Padding = new Thickness(0,0, 0, 0 ),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Children = 
						{   
							licenseCategoryLV
						}
					};

				Content = allLayout;

				licenseCategoryLV.ItemSelected += (sender, e) => { OnSelection (sender, e); };

			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("Layout", ex); 
			}
		}


		#region Start

		protected override void OnAppearing()
		{
			try   
			{
				// The collection is bound each time the page appears rather than in the
				// constructor.
				licenseCategoryLV.ItemsSource = contLicenseCategory;
			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("OnAppearing" , ex ) ; 
			}
		}

		#endregion


		#region

		void OnSelection (object sender, SelectedItemChangedEventArgs e)
		{
			try   
			{
				// Clearing SelectedItem below fires ItemSelected again with null; returning here
				// keeps that from sending a second message.
				if (e.SelectedItem == null) {
					return;
				}
					NavigateTo (e.SelectedItem as Container_LicenseCategory );
				((ListView)sender).SelectedItem = null;

			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("OnSelection" , ex ) ; 
			}
		}

		async void NavigateTo (Container_LicenseCategory lc   ) 
		{

			try   
			{
				// Code and description are joined with "|", so code A1 and description Storage
				// become "A1|Storage"; a subscriber has to split on that separator.
				string code = lc.LicenseCode.ToString ();
				string desc = lc.LicenseDesc.ToString ();
				string mergecode = code + "|" + desc ;

				// The message is sent before the pop. MessagingCenter delivers it to subscribers
				// of ParamPasser and "LicenseCategory" during this call, so the opening page holds
				// the value before it reappears.
				MessagingCenter.Send (new ParamPasser () { stringParameter = mergecode }, "LicenseCategory");

				await this.Navigation.PopAsync(true);
			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("NavigateToTransaction" , ex ) ; 
			}
		}

		#endregion



		#region

		protected override bool OnBackButtonPressed()
		{
			PromptBack ();
			// Returning true suppresses the default back handling. PromptBack pops the page with
			// animation and sends no message, so the opening page receives no category.
			return true;
		}

		async void PromptQuit()
		{

			try {

				// Shows the same Android-only quit prompt as the search result page and closes the
				// app only on Yes.
				var answer = await Settings.Panels.Alert.Display (Strings.promptQuitApp,Strings.promptQuitAppTitle,"Yes","No");

				if (answer && Device.OS == TargetPlatform.Android) 
				{
					DependencyService.Get<Classes.Dependencies.Interfaces.IGadget> ().Close_App ();
				}

			}

			catch (Exception ex) {
				Services.Logs.Insights.Send ("PromptQuit" , ex ) ; 
			}

		}

		async void PromptBack()
		{

			try {
				await Navigation.PopAsync(true);
			}
			catch (Exception ex) {
				Services.Logs.Insights.Send ("PromptBack" , ex ) ; 
			}
		}

		#endregion

	}
}
