/*
 * Lists a set of Container_LicenseInfo records under a three-column header and opens a
 * LicenseInfoDetail page for the row the user taps. The constructor builds the header and a
 * DataList bound directly to the passed list. OnSelection forwards each real selection to
 * NavigateTo and clears the selection. NavigateTo copies the record's values into four placeholder
 * fields, keeping a field's " - " placeholder when the value is too short, and pushes the detail
 * page. OnAppearing resets those fields on every appearance so values from an earlier selection do
 * not leak into the next one.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

using Shared.Classes.Components;
using Shared.Classes.Dependencies.Interfaces;

using Shared.Classes.Components.ListViews;

using Shared.Modules.Auth;
using Shared.Modules.Pages.Shipments;
using Shared.Modules.Pages.TripMenu;
using Shared.Modules.Extends;

using Shared.Settings.Images;
using Shared.Settings.Colors;
using Shared.Settings.Fonts;
using Shared.Settings.Sizes;
using Shared.Settings.Pages;
using Shared.Settings.Styles;
using Shared.Settings.Lengths;
using Shared.Settings.Panels;

using Shared.Constants.Libraries;

using Shared.Services.WCF;
using Shared.Helpers;
using Shared.Services.Logs;

namespace Shared.Modules.Pages.LicenseInfo
{
    public class LicenseInfo : ContentPage
    {
        #region Variable Declaration
        /// <summary>
        /// First holds only the "License No" header cell. The constructor later reassigns it to the
        /// full header block that wraps that cell.
        /// </summary>
        private StackLayout licenseGrid;

        private string contPageTitle;

        public ListView LicenseInfoLV { get; set; }

        /// <summary>
        /// " - " is the placeholder shown on the detail page for any value NavigateTo does not
        /// replace; OnAppearing restores all four of them.
        /// </summary>
        private string licenseNo = " - ";
        private string expiredDate = " - ";
        private string wasteGroup = " - ";
        private string licenseType = " - ";

        /// <summary>
        /// The constructor replaces this with the caller's list itself, which then becomes the
        /// ListView's ItemsSource.
        /// </summary>
        private List<Container_LicenseInfo> contLicenseInfo = new List<Container_LicenseInfo>();
        #endregion

        /// <summary>
        /// pagetitle becomes this page's title and is also passed on as the title of each detail
        /// page opened from it.
        /// </summary>
        public LicenseInfo(string pagetitle, List<Container_LicenseInfo> licenseInfo)
        {
            try
            {
                this.contPageTitle = pagetitle;
                this.contLicenseInfo = licenseInfo;

                this.Title = this.contPageTitle;

                this.licenseGrid = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2,

                    Children = { 
									new cxLabel 
                                    {
                                        Text = "License No",
                                        TextColor = Color.Black,
                                        FontFamily = Fonts.BaseBoldSemi,
										FontSize = Sizes.Font.DrawerTitle,
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center
                                    }
                                }
                };

                // Each header cell is half the screen width wide, and three of them sit in one
                // horizontal row.
                var licenseExpDate = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2,

                    Children = {
									new cxLabel 
                                    {
                                        Text = "Expired Date",
                                        TextColor = Color.Black,
                                        FontFamily = Fonts.BaseBoldSemi,
										FontSize = Sizes.Font.DrawerTitle,
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center
                                    }
                                }
                };

                var licenseType = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2,

                    Children = {
									new cxLabel 
                                    {
                                        Text = "Type",
                                        TextColor = Color.Black,
                                        FontFamily = Fonts.BaseBoldSemi,
										FontSize = Sizes.Font.DrawerTitle,
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center
                                    }
                                }
                };

                // The licenseGrid inside this initializer is read before the field is reassigned,
                // so it is still the "License No" cell. The header row therefore reads License No,
                // Type, Expired Date.
                this.licenseGrid = new StackLayout
                {
                    Spacing = 2,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Colors.Background.HeaderListView,

                    Children = {
                                    new StackLayout
                                    {
                                        Spacing = 2,
                                        Padding = new Thickness(5, 5, 5, 5),
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.Start,
                                        Orientation = StackOrientation.Horizontal,
                                        BackgroundColor = Colors.Background.HeaderListView,

                                        Children =
                                        {
											licenseGrid, licenseType, licenseExpDate
                                        }
                                    }
                                }
                };

                // Rows are rendered by the LicenseInfo data template type, and pull-to-refresh is
                // switched off, so the list only shows the records passed to the constructor.
                this.LicenseInfoLV = new DataList(typeof(Shared.Modules.DataTemplates.LicenseInfo.LicenseInfo));
                this.LicenseInfoLV.ItemsSource = this.contLicenseInfo;
                this.LicenseInfoLV.IsPullToRefreshEnabled = false;

                
                this.Content = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    Children = { 
									licenseGrid,
                                    LicenseInfoLV
                                }
                };


                // The lambda forwards to OnSelection, so each selection change, including the one
                // caused by clearing the selection, passes through OnSelection.
                this.LicenseInfoLV.ItemSelected += (sender, e) =>
				{
					OnSelection(sender, e);
				};
            }
            catch (Exception ex)
            {
                Insights.Send("Layout", ex);
            }
        }


        /* -------------------------------------------------------------------------------------------------- */ 
        /* Code Segment Begin: Event - New Listing */
        /* -------------------------------------------------------------------------------------------------- */
        private void OnSelection(object sender, SelectedItemChangedEventArgs e)
        {            
			try
			{
				// Clearing SelectedItem below raises ItemSelected again with a null item; this
				// return stops that second event from navigating.
				if (e.SelectedItem == null)
				{
					return;
				}

                // The "as" cast yields null for an item of another type; NavigateTo then throws on
                // its first property access, logs the exception, and pushes no page.
                NavigateTo(e.SelectedItem as Container_LicenseInfo);
				
				((ListView)sender).SelectedItem = null;
			}
			catch (Exception ex)
			{
                Insights.Send("OnSelection", ex);
			}
        }

        /// <summary>
        /// Async void, so OnSelection clears the selection without waiting for the push to finish.
        /// </summary>
        private async void NavigateTo(Container_LicenseInfo info)
        {
            try
            {
                // Only a value longer than one character replaces the placeholder. For example,
                // "L-123" is shown, while "" or "-" leaves " - "; a null value throws, so nothing
                // is pushed.
                if (info.LicenseNo.Length > 1)
                {
                    this.licenseNo = info.LicenseNo;
                }

                if (info.ExpiredDate.Length > 1)
                {
                    this.expiredDate = info.ExpiredDate;
                }
                if (info.TypeOfLicense.Length > 1)
                {
                    this.licenseType = info.TypeOfLicense;
                }
                if (info.WasteGroup.Length > 1)
                {
                    this.wasteGroup = info.WasteGroup;
                }

                // Passes license type before waste group, the order in which LicenseInfoDetail's
                // constructor receives them.
                await Navigation.PushAsync(new LicenseInfoDetail(this.contPageTitle, this.licenseNo, this.expiredDate, this.licenseType, this.wasteGroup), true);
            }
            catch (Exception ex)
            {
                Insights.Send("NavigateTo", ex);
            }
        }
        /* -------------------------------------------------------------------------------------------------- */ 
        /* Code Segment End: Event - New Listing */
        /* -------------------------------------------------------------------------------------------------- */

        protected override void OnAppearing()
        {
            try
            {
                // Needed because NavigateTo only overwrites a field when the new value is long
                // enough; without this reset, a field missing from the next record would show the
                // previous record's value.
                this.licenseNo = " - ";
                this.expiredDate = " - ";
                this.wasteGroup = " - ";
                this.licenseType = " - ";
            }
            catch (Exception ex)
            {
                Insights.Send("OnAppearing", ex);
            }
        }
    }
}
