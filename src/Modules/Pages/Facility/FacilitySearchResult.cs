/*
 * Shows search results as a fixed three-column header above a list of container_company records,
 * and opens a detail page for the record the user taps. The constructor builds the layout and
 * wires selection. OnSelection hands the chosen record to NavigateTo, which copies its fields into
 * the page's string fields and pushes PremiseSearchDetail with them. Those fields are shared page
 * state: NavigateTo only overwrites the ones the record fills, and OnAppearing puts every one back
 * to the placeholder when the page shows again. Hardware back is taken over and turned into an
 * animated pop.
 */
using System;
using Xamarin.Forms;
using Shared.Settings.Libraries;
using Shared.Classes;
using Shared.Classes.Components;
using Shared.Classes.Optimizer;
using Shared.Classes.Components.ListViews;
using Shared.Settings;

namespace Shared.Modules.Pages.Facility
{
	public class FacilitySearchResult:  ContentPage 
	{

		/// <summary>
		/// Header column cells; each holds one centred label, and they sit side by side in the
		/// horizontal allLayout.
		/// </summary>
		StackLayout licenseNoLayout, typeOfLicenseLayout, premiseNameLayout, allLayout;
		string contPageTitle = "";
		container_company[] contCompany ;
		/// <summary>
		/// Values handed to the detail page. Each starts as the " - " placeholder and keeps it
		/// unless the selected record supplies a value longer than one character.
		/// </summary>
		string id = " - " ;
		string name = " - " ;
		string address = " - " ;
		string postalcode= " - " ;
		string state = " - " ;
		string telno = " - " ;
		string faxno = " - " ;
		string licenseNo = " - " ;
		string expireddate = " - " ;
		string typeoflicense = " - " ;
		string wastegroup = " - " ;

		public ListView FacilitySearchResultLV { get; set; }

		public FacilitySearchResult (string pageTitle , container_company[] company  )
		{

			try   
			{
				contPageTitle = pageTitle ;
				contCompany = company;

				this.Title  = contPageTitle; 

				// Each header cell asks for a third of the screen width, so on a screen 360 units
				// wide every column requests 120.
				licenseNoLayout = new StackLayout
					{
						Spacing = 0,
						Padding = new Thickness (5, 5, 5, 5),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 3,
						Children = 
							{   
								new cxLabel
								{
									Text = "License No",
									TextColor = Color.Black,
									FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
									FontSize = Settings.Styles.Sizes.Font.DrawerTitle,
									HorizontalTextAlignment = TextAlignment.Center,
									VerticalTextAlignment = TextAlignment.Center,
									VerticalOptions = LayoutOptions.CenterAndExpand,
									HorizontalOptions = LayoutOptions.CenterAndExpand,
								},
							}
					};

				typeOfLicenseLayout = new StackLayout
					{
						Spacing = 0,
						Padding = new Thickness (5, 5, 5, 5),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 3,
						Children = 
							{   
								new cxLabel
								{
									Text = "Type",
									TextColor = Color.Black,
									FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
									FontSize = Settings.Styles.Sizes.Font.DrawerTitle,
									HorizontalTextAlignment = TextAlignment.Center,
									VerticalTextAlignment = TextAlignment.Center,
									VerticalOptions = LayoutOptions.CenterAndExpand,
									HorizontalOptions = LayoutOptions.CenterAndExpand,
								},
							}
					};

				premiseNameLayout = new StackLayout
					{
						Spacing = 0,
						Padding = new Thickness (5, 5, 5, 5),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 3,
						Children = 
							{   
								new cxLabel
								{
									Text = " Premise \n Name",
									TextColor = Color.Black,
									FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
									FontSize = Settings.Styles.Sizes.Font.DrawerTitle,
									HorizontalTextAlignment = TextAlignment.Center,
									VerticalTextAlignment = TextAlignment.Center,
									VerticalOptions = LayoutOptions.CenterAndExpand,
									HorizontalOptions = LayoutOptions.CenterAndExpand,
								},
							}
					};


				allLayout = new StackLayout
					{
						Spacing = 2,
						Padding = new Thickness(5, 10, 5, 10 ),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Orientation = StackOrientation.Horizontal,
						BackgroundColor = Settings.Styles.Colors.Background.HeaderListView,

						Children = 
							{   
								licenseNoLayout,
								typeOfLicenseLayout,
								premiseNameLayout,
							}
					};

				// The list is built with the Facility data template and shows the array given to
				// the constructor.
				FacilitySearchResultLV= new PremiseSearchResult (typeof(Modules.DataTemplates.Facility.FacilitySearchResult));
				FacilitySearchResultLV.ItemsSource = contCompany;
				FacilitySearchResultLV.IsPullToRefreshEnabled = true;
				// Refreshing only reassigns the same array and ends the spinner; nothing is
				// fetched again.
				FacilitySearchResultLV.RefreshCommand = new Command (() => {
					FacilitySearchResultLV.ItemsSource = contCompany;
					FacilitySearchResultLV.IsRefreshing = false;
				}); 

				StackLayout allLayout1 = new StackLayout
					{
						Spacing = 0,
						Padding = new Thickness(0, 0, 0, 0 ),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Children = 
							{   
								allLayout,
								FacilitySearchResultLV,
							}
					};


				// The header row sits above the list in one vertical stack, outside the ListView,
				// so it does not scroll with the rows.
				Content = allLayout1;

				FacilitySearchResultLV.ItemSelected += (sender, e) => { OnSelection (sender, e); };

			}
			catch(Exception ex)  
			{
				// If building fails, the error is logged and the page keeps whatever content had
				// been set by then, possibly none.
				Services.Logs.Insights.Send ("Layout", ex); 
			}
		}

		void OnSelection (object sender, SelectedItemChangedEventArgs e)
		{
			try   
			{
				// Clearing SelectedItem below raises ItemSelected again with a null item; this
				// return stops that second call from navigating.
				if (e.SelectedItem == null) {
					return;
				}
				// NavigateTo is async void and is not awaited, so the selection is cleared right
				// away, which lets the same row be tapped again later.
				NavigateTo (e.SelectedItem as container_company );
				((ListView)sender).SelectedItem = null;
			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("OnSelection" , ex ) ; 
			}
		}

		async void NavigateTo (container_company company  ) 
		{

			try   
			{
				Settings.Panels.LoadingPanel.Show(true);

				// A field is copied only when it is non-null, non-empty and longer than one
				// character, so a one-letter State such as "A" leaves state at " - ". Fields the
				// record does not fill keep whatever the page field already holds.
				if (company.ID != null && company.ID != "" && company.ID.Length > 1) {id = company.ID;}
				if (company.Name != null && company.Name != "" && company.Name.Length > 1) {name = company.Name;}
				if (company.Address != null && company.Address != "" && company.Address.Length > 1) {address = company.Address;}
				if (company.PostalCode != null && company.PostalCode != "" && company.PostalCode.Length > 1) {postalcode = company.PostalCode;}
				if (company.State != null && company.State != "" && company.State.Length > 1) {state = company.State;}
				if (company.TelNo != null && company.TelNo != "" && company.TelNo.Length > 1) {telno = company.TelNo;}
				if (company.FaxNo != null && company.FaxNo != "" && company.FaxNo.Length > 1) {faxno = company.FaxNo;}
				// The expiry date is the only value reformatted, through
				// Converter.DateTimeToString, before being passed on.
				if (company.ExpiredDate != null && company.ExpiredDate != "" && company.ExpiredDate.Length > 1) {expireddate = Shared.Classes.Optimizer.Converter.DateTimeToString (company.ExpiredDate);}
				if (company.TypeOfLicense != null && company.TypeOfLicense != "" && company.TypeOfLicense.Length > 1) {typeoflicense = company.TypeOfLicense;}
				if (company.LicenseNo != null && company.LicenseNo != "" && company.LicenseNo.Length > 1) {licenseNo = company.LicenseNo;}
				if (company.WasteGroup != null && company.WasteGroup != "" && company.WasteGroup.Length > 1) {wastegroup = company.WasteGroup;}

				// The loading panel is hidden before the push starts, so it covers only the
				// copying above.
				Settings.Panels.LoadingPanel.Show(false);

				// name is passed twice, as the first and third arguments, and the Facility enum
				// value goes last.
				await this.Navigation.PushAsync(new Pages.Premise.PremiseSearchDetail (name, id ,name , address, postalcode,  state, telno , faxno, licenseNo ,expireddate , typeoflicense , wastegroup,Settings.Libraries.Enumerables.Types.Facility) , true);
			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("NavigateTo" , ex ) ; 
			}
		}


		#region

		protected override void OnAppearing()
		{

			try   
			{
				// The reset matters because NavigateTo only overwrites the fields a record fills.
				// Without it, returning from one detail page and then picking a record with no fax
				// number would show the previous record's fax number.
				id = " - " ;
				name = " - " ;
				address = " - " ;
				postalcode= " - " ;
				state = " - " ;
				telno = " - " ;
				faxno = " - " ;
				licenseNo = " - " ;
				expireddate = " - " ;
				typeoflicense = " - " ;
				wastegroup = " - " ;
			}
			catch(Exception ex)  
			{
				Services.Logs.Insights.Send ("OnAppearing" , ex ) ; 
			}
		}

		protected override bool OnBackButtonPressed()
		{
			PromptBack ();
			// Returning true stops the platform's default back handling; PromptBack pops the page
			// with animation instead.
			return true;
		}

		async void PromptQuit()
		{

			try {

				// Asks a yes/no question and closes the app through the IGadget dependency service
				// only after Yes and only on Android; on other platforms nothing happens.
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
				// Any exception from the pop is logged rather than allowed to escape this async
				// void method.
				await Navigation.PopAsync(true);
			}
			catch (Exception ex) {
				Services.Logs.Insights.Send ("PromptBack" , ex ) ; 
			}
		}

		#endregion

	}
}
