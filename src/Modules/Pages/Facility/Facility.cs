/*
 * Builds a facility search screen with category pickers, a premise filter (name, state, district,
 * area) and a license filter (license number, vehicle number, license type, license category,
 * waste code). A search goes to the remote AppAgent service when Connectivity.isConnected is true
 * and to the local offline database otherwise. Picker change handlers turn each selection into
 * codes held in the cont* fields, and the Search tap reads those fields. OnAppearing loads
 * credentials, may offer an offline-record update, and starts a chain of lookup loads that reads
 * cxCache first and calls the server only when the cache returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Shared.Classes;
using Shared.Services.WCF;
using Akavache;
using System.Reactive.Linq;
using MoreLinq;
using SQLite.Net.Interop;
using Shared.Classes.Components.Toolbar;
using AppShared1;
using ImageCircle.Forms.Plugin.Abstractions;
using Shared.Classes.Connection;
using Shared.ConnSQL.Table;
using Shared.Settings.Panels;
using Shared.Services.Logs;
using Shared.Settings.Styles;
using Shared.Settings.Libraries;
using Shared.Settings.Extension;
using Shared.Classes.Cache;
using System.Globalization;
using Shared.Classes.Components.ActivityLog;
using Shared.Modules.Objects;
using Shared.Classes.Components;
using Shared.Classes.Dependencies.Interfaces;
using Color = Xamarin.Forms.Color;
using Styles = Shared.Settings.Styles;

namespace Shared.Modules.Pages.Facility
{
    /// <summary>
    /// Page state lives in fields: the widgets built in the constructor and the cont* strings that
    /// the picker handlers fill and the Search tap sends. Nothing clears these between searches
    /// except the Reset toolbar action, so a value chosen earlier stays in force until a later
    /// selection or CleanState overwrites it.
    /// </summary>
    public class Facility : ContentPage
    {
        /// <summary>
        /// btnSearch is a StackLayout, not a Button, and responds only through the tap recognizer
        /// added near the end of the constructor. districtLayout and areaLayout are fields because
        /// their background colour changes when the matching picker is enabled or reset.
        /// </summary>
        StackLayout licenseTypeLayout, premiseFilterLayout, licenseFilterLayout, districtLayout, areaLayout, btnSearch, licenseCategoryLayout;
        cxEntry txtPremiseName, txtLicenseNo, txtVehicleNo;
        /// <summary>
        /// No picker gets items here; the Populate* methods called from OnAppearing add them, so
        /// every picker is empty right after construction.
        /// </summary>
        cxPicker offSiteRecoveryFacilityPicker, categoryFacilityPicker, statePicker, districtPicker, areaPicker, typeOfLicensePicker, wasteCodePicker;
        ScrollView scroll;
        /// <summary>
        /// lblLicenseCategory also shows the chosen license category: it starts as "LICENSE
        /// CATEGORY", is overwritten by the "LicenseCategory" message handler in OnAppearing, and
        /// CleanState restores the starting text.
        /// </summary>
        cxLabel lblLicenseCategory;

        /// <summary>
        /// PopUpBase hosts the whole form so that syncOfflineDB can lay roundPopup, the progress
        /// panel, over it and dismiss it afterwards.
        /// </summary>
        cxPopupLayout PopUpBase;
        RelativeLayout roundPopup;
        /// <summary>
        /// dp owns the progress widgets (title, record counters and bar) that syncOfflineDB updates
        /// record by record.
        /// </summary>
        DownloadProgress dp;

        /// <summary>
        /// listLC is filled once by PopulateLicenseCategory and reused on later taps; its Count
        /// check there is what stops a second load.
        /// </summary>
        List<Container_LicenseCategory> listLC = new List<Container_LicenseCategory>();

        /// <summary>
        /// These strings are the search criteria for the online query. contSignature and contAppKey
        /// come from the cached access credential in OnAppearing and go to every AppAgent call; the
        /// rest are set by the picker handlers and cleared by CleanState. They start as null, which
        /// string.IsNullOrEmpty in GetFacilityData treats the same as an empty string.
        /// </summary>
        string contSignature, contAppKey, contStateCode, contCityCode, contAreaCode, contWasteCode, contTypeOfLicense, contLicenseCategory, contCategory, contType;
        /// <summary>
        /// cities and areas keep the last arrays returned by GetCity and GetArea; the district and
        /// area handlers index them with SelectedIndex, which lines up because the picker items
        /// were added from the same arrays in the same order.
        /// </summary>
        Container_Transaction[] cities, areas;
        IFormatProvider provider = CultureInfo.InvariantCulture;

        /// <summary>
        /// Holds the rows returned by the last offline search; GetFacilityDataOffline replaces it
        /// on each call.
        /// </summary>
        List<FACILITY> contFacilityOffline = new List<FACILITY>();

        /// <summary>
        /// Builds the widget tree, toolbar items and tap actions inside one try block, then
        /// attaches the picker change handlers after that block, so the handlers are wired even
        /// when a layout step throws and is reported.
        /// </summary>
        public Facility()
        {
            try
            {
                // dp has to exist before its Download() layout is wrapped into roundPopup further
                // down.
                dp = new DownloadProgress();
                Title = "View Facility";               

                #region Entry

                // All three entries start with Text set to "", so GetFacilityDataOffline's
                // comparisons with "" treat an untouched field as empty.
                txtPremiseName = new cxEntry
                {
                    Placeholder = "Premise Name",
                    Text = "",
                    TextColor = Color.Black,
                    FontFamily = Fonts.BaseLight,
                    PlaceholderTextColor = Color.Black,
                    BackgroundColor = Color.White,
                    FontSize = Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                txtLicenseNo = new cxEntry
                {
                    Placeholder = "License No",
                    Text = "",
                    TextColor = Color.Black,
                    FontFamily = Fonts.BaseLight,
                    PlaceholderTextColor = Color.Black,
                    BackgroundColor = Color.White,
                    FontSize = Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                txtVehicleNo = new cxEntry
                {
                    Placeholder = "Vehicle No",
                    Text = "",
                    TextColor = Color.Black,
                    FontFamily = Fonts.BaseLight,
                    PlaceholderTextColor = Color.Black,
                    BackgroundColor = Color.White,
                    FontSize = Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                #endregion

                #region Pickers

                // The item order set by PopulateOffsiteRecovery is what the SelectedIndexChanged
                // handler below maps to codes, so the two lists must stay in step when either is
                // changed.
                offSiteRecoveryFacilityPicker = new cxPicker
                {
                    Title = "OFF-SITE RECOVERY FACILITIES",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };

                // Its items come from PopulateCategoryFacility and their positions are the indexes
                // tested in this picker's change handler.
                categoryFacilityPicker = new cxPicker
                {
                    Title = "CATEGORY",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };               
                #endregion

                #region Layout

                // First section: a heading and the two category pickers, each on a light green
                // band, split by a 3-unit white line from borderX.
                licenseTypeLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 5, 10, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                new cxLabel{ Text = "CATEGORY", FontSize = 20, FontFamily = Fonts.BaseBoldSemi, TextColor = Color.Black },    
                            }
                        },
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Styles.Colors.Background.LightGreen,
                            Children =
                            {
                                offSiteRecoveryFacilityPicker,
                            }
                        },
                        Styles.Pages.LayoutLine.borderX(Color.White, 3),
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Styles.Colors.Background.LightGreen,
                            Children =
                            {
                                categoryFacilityPicker,
                            }
                        },
                    },
                };

                // State, district and area each ask for half the screen width; FillAndExpand still
                // lets them stretch across their band.
                statePicker = new cxPicker
                {
                    Title = "STATE",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Styles.Pages.MyDevice.ScreenWidth / 2,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };

                // District starts disabled on a dark gray band; PopulateCity enables it and turns
                // the band light yellow only after a state is chosen and the server returns
                // cities.
                districtPicker = new cxPicker
                {
                    IsEnabled = false,
                    Title = "DISTRICT",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Styles.Pages.MyDevice.ScreenWidth / 2,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };

                // Area follows the same pattern and is enabled by PopulateArea once a district is
                // chosen and areas come back.
                areaPicker = new cxPicker
                {
                    IsEnabled = false,
                    Title = "AREA",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Styles.Pages.MyDevice.ScreenWidth / 2,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };

                districtLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Styles.Colors.Background.DarkGray,
                    Children =
                    {
                        districtPicker,
                    }
                };

                areaLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Styles.Colors.Background.DarkGray,
                    Children =
                    {
                        areaPicker,
                    }
                };

                // Second section: premise name, then the cascading state, district and area
                // pickers, where each choice loads the next list.
                premiseFilterLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 5, 10, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                new cxLabel{ Text = "Premise Filter", FontSize = 20, FontFamily = Fonts.BaseBoldSemi, TextColor = Color.Black },    
                            }
                        },
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                txtPremiseName,
                                Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                            }
                        },
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Styles.Colors.Background.LightYellow,
                            Children =
                            {
                                statePicker,
                            }
                        },
                        Styles.Pages.LayoutLine.borderX(Color.White, 3),
                        districtLayout,
                        Styles.Pages.LayoutLine.borderX(Color.White, 3),
                        areaLayout,
                    },
                };

                // Items come from PopulateTypeOfLicense; the change handler reads the code at the
                // same index in App.cachedTypeOfLicense.TypeOfLicense.
                typeOfLicensePicker = new cxPicker
                {
                    Title = "TYPE OF LICENSE",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };

                // This label acts as the license category selector: tapping it opens the
                // LicenseCategory page built from listLC, and its text shows the current choice.
                lblLicenseCategory = new cxLabel
                {
                    Text = "LICENSE CATEGORY",
                    FontFamily = Fonts.BaseLight,
                    FontSize = Sizes.Font.Base,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                // The band gets the same tap recognizer as the label, so a tap anywhere on the
                // yellow strip opens the list.
                licenseCategoryLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 10, 0, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Styles.Colors.Background.LightYellow,
                    Children =
                    {
                        lblLicenseCategory,
                    }
                };

                // Items are raw ItemCode values, so the change handler copies the selected text
                // straight into contWasteCode.
                wasteCodePicker = new cxPicker
                {
                    Title = "WASTE CODE",
                    FontFamily = Fonts.BaseLight,
                    Alignment = TextAlignment.Center,
                    FontSize = Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black,
                };

                // Third section: license number, vehicle number, type of license, license category
                // and waste code.
                licenseFilterLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 5, 10, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                new cxLabel{ Text = "License Filter", FontSize = 20, FontFamily = Fonts.BaseBoldSemi, TextColor = Color.Black },    
                            }
                        },
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                txtLicenseNo,
                                Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                            }
                        },
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                txtVehicleNo,
                                Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                            }
                        },
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Styles.Colors.Background.LightYellow,
                            Children =
                            {
                                typeOfLicensePicker,
                            }
                        },
                        Styles.Pages.LayoutLine.borderX(Color.White, 3),
                        licenseCategoryLayout,
                        Styles.Pages.LayoutLine.borderX(Color.White, 3),
                        new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 5, 0, 5),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Styles.Colors.Background.LightYellow,
                            Children =
                            {
                                wasteCodePicker,
                            }
                        },
                    },
                };

                // Only the three filter sections scroll; btnSearch is a sibling of the ScrollView,
                // so it stays at the bottom of the page.
                scroll = new ScrollView
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Content = new StackLayout
                    {
                        Spacing = 0,
                        Padding = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.White,
                        Children =
                        {
                            licenseTypeLayout,
                            premiseFilterLayout,
                            licenseFilterLayout,
                        },
                    },
                };

                // The fixed 40-unit height and End alignment keep this search bar at the bottom
                // below the scrolling sections.
                btnSearch = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 5, 0, 5),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 40,
	                BackgroundColor = Styles.Colors.Background.Dark,
	                Children =
                    {
                        new cxLabel
                        {
                            Text = "Search",
                            TextColor = Color.White,
                            FontSize = 20,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            FontFamily = Fonts.BaseBoldSemi,
                        },
                    },
                };

                var layout = new StackLayout
                {
                    BackgroundColor = Color.White,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        scroll,
                        btnSearch,
                    }
                };

                #endregion

                // Wrapping the form in PopUpBase is what lets syncOfflineDB layer the progress
                // popup over the whole page.
                PopUpBase = new cxPopupLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Content = new StackLayout
                    {
	                    Children = { layout },
                    },
                };

                // The popup's content is dp's own layout, so changes to dp's labels and bar appear
                // inside the popup while it is shown.
                StackLayout layDownload = dp.Download();
                roundPopup = cxRoundLayout.Inflate(layDownload, 275, 100, 30, 1, Color.White, Color.White);

                Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        PopUpBase,
                    },
                };

                // Reset clears every criterion and picker through CleanState.
                var btnReset = Toolbar.Primary("Reset", "ic_recycle_bin.png", new Command(() =>
                {
                    CleanState();
                }));

                // Unlike the automatic prompt in OnAppearing, this path goes straight to
                // PromptUpdate without checking Connectivity.isConnected; a failed request ends in
                // UpdateDBOffline's catch with the request-failed alert.
                var btnCheckUpdate = Toolbar.Primary("Check For Update", "ic_update.png", new Command(() =>
                {
                    PromptUpdate();
                }));

                ToolbarItems.Add(btnReset);
                ToolbarItems.Add(btnCheckUpdate);

                // A single tap on the search bar builds a log entry and then runs either the
                // online or the offline search.
                TapGestureRecognizer searchTapGestureRecognizer = new TapGestureRecognizer();
                searchTapGestureRecognizer.NumberOfTapsRequired = 1;
                searchTapGestureRecognizer.Tapped += (s, e) =>
                {
                    // listParam is used only for the Logs.Save entry; the query itself reads the
                    // cont* fields and entry texts directly.
                    List<string> listParam = new List<string>();

                    // Only pickers with a selection contribute, so the logged list has no fixed
                    // positions: with just a state chosen it reads state, premise name, license
                    // no, vehicle no, then the label text.
                    if(offSiteRecoveryFacilityPicker.SelectedIndex != -1)
                    listParam.Add(offSiteRecoveryFacilityPicker.Items[offSiteRecoveryFacilityPicker.SelectedIndex]);
                    if(categoryFacilityPicker.SelectedIndex != -1)
                    listParam.Add(categoryFacilityPicker.Items[categoryFacilityPicker.SelectedIndex]);
                    if(districtPicker.SelectedIndex != -1)
                    listParam.Add(districtPicker.Items[districtPicker.SelectedIndex]);
                    if(areaPicker.SelectedIndex != -1)
                    listParam.Add(areaPicker.Items[areaPicker.SelectedIndex]);
                    if(statePicker.SelectedIndex != -1)
                    listParam.Add(statePicker.Items[statePicker.SelectedIndex]);
                    if(typeOfLicensePicker.SelectedIndex != -1)
                    listParam.Add(typeOfLicensePicker.Items[typeOfLicensePicker.SelectedIndex]);
                    if(wasteCodePicker.SelectedIndex != -1)
                    listParam.Add(wasteCodePicker.Items[wasteCodePicker.SelectedIndex]);

                    // The four texts are always appended even when empty; the label adds "LICENSE
                    // CATEGORY" when no category was chosen.
                    listParam.Add(txtPremiseName.Text);
                    listParam.Add(txtLicenseNo.Text);
                    listParam.Add(txtVehicleNo.Text);
                    listParam.Add(lblLicenseCategory.Text);

                    if (Connectivity.isConnected) {
                        Logs.Save("search facility online :", listParam);
                        // premiseid is passed as "", so it never counts toward the any-criterion
                        // check in GetFacilityData. contWasteCode holds whichever of the off-site
                        // picker or the waste code picker changed last.
                        GetFacilityData(contSignature, contAppKey, "", txtPremiseName.Text, contStateCode, contCityCode, contAreaCode, txtLicenseNo.Text, contTypeOfLicense, contLicenseCategory, txtVehicleNo.Text, contWasteCode, contCategory, contType);
                    }
                    else
	                {
                        Logs.Save("search facility offline :", listParam);
                        // The offline search uses only premise name and license number; picker
                        // choices, vehicle number and license category play no part here.
                        GetFacilityDataOffline(txtPremiseName.Text, txtLicenseNo.Text);

                    }
                };
                btnSearch.GestureRecognizers.Add(searchTapGestureRecognizer);

                #region Gesture Recognizers

                // The same recognizer serves both the label and its band.
                TapGestureRecognizer licenseCategoryTapGestureRecognizer = new TapGestureRecognizer();
                licenseCategoryTapGestureRecognizer.NumberOfTapsRequired = 1;
                licenseCategoryTapGestureRecognizer.Tapped += async (s, e) =>
                {
                    // Awaiting PopulateLicenseCategory means listLC is filled from cache or server
                    // before the count check; if that load fails it shows its own alert, listLC
                    // stays empty, and the no-data alert below follows as well.
                    await PopulateLicenseCategory();

                    if (listLC != null && listLC.Count > 0)
                    {
                        // This page receives the choice only through the "LicenseCategory"
                        // MessagingCenter subscription in OnAppearing, which sets
                        // lblLicenseCategory and contLicenseCategory.
                        await Navigation.PushAsync(new LicenseCategory("License Category", listLC));
                    }
                    else
                    {
                        Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                    }
                };
                lblLicenseCategory.GestureRecognizers.Add(licenseCategoryTapGestureRecognizer);
                licenseCategoryLayout.GestureRecognizers.Add(licenseCategoryTapGestureRecognizer);
                #endregion
            }
            catch (Exception ex)
            {
                // A layout failure is only reported; construction goes on and the picker handlers
                // below are still attached.
                Insights.Send("Layout", ex);
            }

            // Each off-site index sets all three of contCategory, contType and contWasteCode,
            // replacing anything the category or waste code picker set before. Several codes are
            // packed into one string joined by a quote, comma and quote, e.g. index 3 gives
            // SW204','SW105, and that string goes unchanged to AppAgent.GetFacilityData. Indexes
            // follow PopulateOffsiteRecovery: 0 is "Gypsum", 1 "E-Waste (Full)", up to 28.
            offSiteRecoveryFacilityPicker.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    // Index 0 ("Gypsum") filters by waste code alone and clears category and type.
                    if (offSiteRecoveryFacilityPicker.SelectedIndex == 0)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW205";
                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 1)
                    {
                        // Index 1 ("E-Waste (Full)") is the one branch that sets category, type
                        // and waste code together.
                        contCategory = "21";
                        contType = "R";
                        contWasteCode = "SW110";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 2)
                    {
                        // Index 2 ("E-Waste (Partial)") filters by category and type and clears
                        // the waste code.
                        contCategory = "18";
                        contType = "R";
                        contWasteCode = "";
                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 3)
                    {
                        contCategory = "";
                        contType = "";
                        // Index 3 ("Heavy Metal Sludge / Rubber") sends two codes in one string.
                        contWasteCode = "SW204','SW105";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 4)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW104','SW107','SW406";
                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 5)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW427";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 6)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW201";
                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 7)
                    {
                        contCategory = "";
                        contType = "";
                        // Index 7 ("Oil & Hydrocarbon") packs twelve codes into one string.
                        contWasteCode = "SW305','SW306','SW307','SW308','SW309','SW310','SW311','SW312','SW313','SW314','SW315','SW415";
                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 8)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW206','SW401','SW402','SW414";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 9)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW422','SW421";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 10)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW404','SW403','SW405";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 11)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW416','SW417','SW418";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 12)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW409";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 13)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW321";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 14)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW322','SW323";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 15)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW501";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 16)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW102','SW103";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 17)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW410";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 18)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW303','SW319','SW320','SW325";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 19)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW202";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 20)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW403";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 21)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW408";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 22)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW424','SW432";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 23)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW411";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 24)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW423";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 25)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW430','SW429','SW425";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 26)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW109";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 27)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW101";

                    }
                    else if (offSiteRecoveryFacilityPicker.SelectedIndex == 28)
                    {
                        contCategory = "";
                        contType = "";
                        contWasteCode = "SW412";

                    }
                    else
                    {
                        // Runs for -1 (nothing selected, e.g. after CleanState) and for any index
                        // above 28, clearing all three codes.
                        contCategory = "";
                        contType = "";
                        contWasteCode = "";
                    }
                };
            // Overwrites contCategory and contType but leaves contWasteCode, so choosing off-site
            // index 1 (21, R, SW110) and then category index 3 sends 10, O and SW110. The later of
            // the two pickers decides category and type.
            categoryFacilityPicker.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    if (categoryFacilityPicker.SelectedIndex == 0)
                    {
                        // Index 0 ("INCINERATOR FACILITIES") maps to category 5, type R.
                        contCategory = "5";
                        contType = "R";
                    }
                    else if (categoryFacilityPicker.SelectedIndex == 1)
                    {
                        contCategory = "4";
                        contType = "R";
                    }
                    else if (categoryFacilityPicker.SelectedIndex == 2)
                    {
                        // Index 2 ("OFF-SITE TREATMENT") packs two categories into one string in
                        // the same quoted form used for waste codes.
                        contCategory = "14','15";
                        contType = "R";
                    }
                    else if (categoryFacilityPicker.SelectedIndex == 3)
                    {
                        contCategory = "10";
                        contType = "O";
                    }
                    else if (categoryFacilityPicker.SelectedIndex == 4)
                    {
                        contCategory = "16";
                        contType = "R";
                    }
                    else if (categoryFacilityPicker.SelectedIndex == 6)
                    {
                        // Index 6 ("LICENSED TRANSPORTATION") filters by type T with no category.
                        contCategory = "";
                        contType = "T";
                    }
                    else
                    {
                        // Index 5 ("SECURED LANDFILL") has no branch of its own and lands here
                        // together with -1, so choosing it clears category and type.
                        contCategory = "";
                        contType = "";
                    }
                };
            // Maps the chosen description back to a state code through App.cachedState, loading
            // the cache first when nothing has filled it yet. The comparison ignores case; if no
            // cached entry matches, First() throws and the catch only reports it, leaving
            // contStateCode unchanged.
            statePicker.SelectedIndexChanged += async (object sender, EventArgs e) =>
                {
                    try {
                        if (statePicker.SelectedIndex > -1)
                        {
                            if (App.cachedState == null) { App.cachedState = await cxCache.State.Collect(); }

                            string stateDesc = statePicker.Items[statePicker.SelectedIndex];
                            contStateCode = App.cachedState.State.Where(x => x.StateDesc.ToUpper() == stateDesc.ToUpper()).Select(x => x.StateCode).First();
                            // PopulateCity is not awaited; the district picker is refilled and
                            // enabled whenever the server answers.
                            PopulateCity(contStateCode);
                        }
                    }
                    catch (Exception ex) {
                        Insights.Send("statePicker.SelectedIndexChanged", ex);

                    }
                };
            // Choosing a district reloads areas for the current contStateCode; the cities index
            // matches because PopulateCity added items in array order.
            districtPicker.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    try {
                        if (districtPicker.SelectedIndex > -1)
                        {
                            contCityCode = cities[districtPicker.SelectedIndex].CityCode.ToString();
                            PopulateArea(contStateCode, contCityCode);
                        }
                   }
                    catch (Exception ex) {
                        Insights.Send("districtPicker.SelectedIndexChanged", ex);

                    }
                };
            // Only records the area code; no further list depends on it.
            areaPicker.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    try {
                        if (areaPicker.SelectedIndex > -1)
                        {
                            contAreaCode = areas[areaPicker.SelectedIndex].AreaCode.ToString();
                        }
                    }

                    catch (Exception ex) {
                        Insights.Send("areaPicker.SelectedIndexChanged", ex);

                    }
                };
            // Replaces any code set by the off-site picker, and the off-site picker can replace
            // this one in turn. A reset to -1 does not clear contWasteCode here; CleanState clears
            // it itself.
            wasteCodePicker.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    if (wasteCodePicker.SelectedIndex > -1)
                    {
                        contWasteCode = wasteCodePicker.Items[wasteCodePicker.SelectedIndex];
                    }
                };
            // Uses the picker index directly on App.cachedTypeOfLicense.TypeOfLicense, relying on
            // PopulateTypeOfLicense having added the items in that list's order; the cache is
            // collected here first if App.cachedTypeOfLicense is still null.
            typeOfLicensePicker.SelectedIndexChanged += async (object sender, EventArgs e) =>
                {
                    if (typeOfLicensePicker.SelectedIndex > -1)
                    {
                        if (App.cachedTypeOfLicense == null) { App.cachedTypeOfLicense = await cxCache.TypeOfLicense.Collect(); }
                        contTypeOfLicense = App.cachedTypeOfLicense.TypeOfLicense[typeOfLicensePicker.SelectedIndex].Code.ToString();
                    }
                };
        }

        /// <summary>
        /// Runs on every appearance, including on return from pushed pages, so the Populate*
        /// methods check Items.Count before adding and the message subscription is removed before
        /// it is added again.
        /// </summary>
        protected override async void OnAppearing()
        {
            try {
                // The credential must be loaded before the Populate* calls below, since they pass
                // contSignature and contAppKey to AppAgent.
                App.cachedAccessCredential = await cxCache.AccessCredential.Collect();
                App.cachedLocation = await cxCache.Locations.Collect();

                if (App.cachedAccessCredential != null)
                {
                    contSignature = App.cachedAccessCredential.Signature;
                    contAppKey = App.cachedAccessCredential.AppKey;

                    // The update prompt appears only when CheckLastSync returns true for this
                    // user.
                    if (OfflineRecords.CheckLastSync(App.cachedAccessCredential.Username))
                    {
                        var result = await Alert.Display(Strings.AutoUpdatePrompt, "Record Update", "Yes", "No");
                        if (result)
                        {
                            // Loops until either a connection is present, in which case
                            // PromptUpdate runs once, or the user taps Exit; each Retry reads
                            // Connectivity.isConnected again.
                            while (true)
                            {
                                if (Connectivity.isConnected)
                                {
                                    // PromptUpdate is async void, so it is not awaited and the
                                    // picker loading below starts while the update request is
                                    // still running.
                                    PromptUpdate();
                                    break;
                                }
                                else
                                {
                                    var resultNoConnect = await Alert.Display(Strings.NoConnectionMessage, Strings.NoConnectionTitle, "Retry", "Exit");
                                    if (!resultNoConnect)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The first two lists are fixed text; PopulateWasteCode starts the chain that also
                // fills type of license, then state, then the license category list.
                PopulateOffsiteRecovery();
                PopulateCategoryFacility();
                PopulateWasteCode();

                // Unsubscribing first keeps one handler registered no matter how many times the
                // page appears.
                MessagingCenter.Unsubscribe<ParamPasser>(this, "LicenseCategory");
                MessagingCenter.Subscribe<ParamPasser>(this, "LicenseCategory", (param) =>
                {
                    if (param.stringParameter != null)
                    {
                        // The message text is split on '|': the first part becomes
                        // contLicenseCategory and the second the label text, so "C1|Desc" sets the
                        // code C1 and shows Desc.
                        String[] result = param.stringParameter.Split('|');
                        lblLicenseCategory.Text = result[1];
                        contLicenseCategory = result[0];
                    }
                });
            }
            catch (Exception ex) 
            {
                Insights.Send("OnAppearing", ex);

            }

        }

        /// <summary>
        /// Returning true stops the default back navigation; PromptQuit then decides asynchronously
        /// whether to close the app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptQuit();
            return true;
        }

        /// <summary>
        /// Reads the credential again so the update uses the current signature, app key, state code
        /// and last login, then hands off to UpdateDBOffline without awaiting it.
        /// </summary>
        private async void PromptUpdate()
        {
            try 
	        {	        
		        App.cachedAccessCredential = await cxCache.AccessCredential.Collect();
                UpdateDBOffline(App.cachedAccessCredential.Signature, App.cachedAccessCredential.AppKey, App.cachedAccessCredential.StateCode, App.cachedAccessCredential.LastLogin);
	        }
	        catch (Exception ex)
	        {
                Insights.Send("PromptUpdate", ex);
	        }
        }

        /// <summary>
        /// Asks the server for company records for the given state and last login, then either
        /// rewrites the local facility table through syncOfflineDB or, when nothing comes back,
        /// stores the current time through InsertLastSync just as a successful sync does and says
        /// there is nothing to update.
        /// </summary>
        private async void UpdateDBOffline(string signature, string appkey, string state, string lastlogin)
        {
            try
            {
                LoadingPanel.Show(true);
                container_company[] updatelist = await AppAgent.UpdateDBOffline(signature, appkey, state, lastlogin);
                LoadingPanel.Show(false);
                if (updatelist != null && updatelist.Length >0) 
                {
                    await syncOfflineDB(updatelist);
                }
                else 
                {
                    // DateTime.Now is local device time.
                    DateTime lastsync = DateTime.Now;
                    App.Database.InsertLastSync(App.cachedAccessCredential.Username, lastsync);

                    Alert.Display("No records to update.", "Records Update", "OK");
                }
            }
            catch (Exception ex)
            {
                // The loading panel is hidden here too, because an exception from the request
                // skips the hide that follows the await.
                Insights.Send("UpdateDBOffline", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");

            }

        }

        /// <summary>
        /// Only Android closes the app, through IGadget.Close_App; on any other platform a Yes
        /// answer does nothing, and since OnBackButtonPressed returned true the page stays.
        /// </summary>
        private async void PromptQuit()
        {
            try
            {
                var result = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");
                if (result && Device.OS == TargetPlatform.Android)
                {
                    DependencyService.Get<IGadget>().Close_App();
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PromptQuit", ex);
            }
        }

        /// <summary>
        /// Replaces the local facility table with the given records while the progress popup shows
        /// the count and bar, then records the sync time and shows a result alert. It is awaited by
        /// UpdateDBOffline.
        /// </summary>
        public async Task syncOfflineDB(container_company[] contCompany)
        {
            try
            {

                string title = "", msg = "";
                int counter = 1;
                double percentage = 1;

                // A null or empty array does nothing at all: no popup, no alert and no last-sync
                // record.
                if (contCompany != null && contCompany.Length > 0)
                {
                    dp.txtTitle.Text = "Updating Record(s)";
                    dp.txtTotalFiles.Text = contCompany.Length.ToString();

                    //Popup
                    PopUpBase.ShowPopup(roundPopup);

                    // Existing local facility rows are removed first and .Result blocks until that
                    // finishes; if it reports false, no inserts run and the failure message is
                    // shown instead.
                    if (App.Database.DeleteFromLocalDB(Enumerables.InsertOfflineDB.Facility, contCompany).Result)
                    {
                        foreach (container_company item in contCompany)
                        {

                            // Each field goes through ToString(), so a null member in any record
                            // throws and sends the sync to the catch, leaving the rows already
                            // inserted in place and no last-sync record written.
                            string cid = item.ID.ToString(),
                                cname = item.Name.ToString(),
                                caddress = item.Address.ToString(),
                                clicenseno = item.LicenseNo.ToString(),
                                ctypeoflicense = item.TypeOfLicense.ToString(),
                                cwastegroup = item.WasteGroup.ToString(),
                                ctelno = item.TelNo.ToString(),
                                cfaxno = item.FaxNo.ToString(),
                                cexpireddate = item.ExpiredDate.ToString(),
                                cpostalcode = item.PostalCode.ToString(),
                                cstate = item.State.ToString();

                            App.Database.InsertToLocalDB(Enumerables.InsertOfflineDB.Facility, cid, cname, caddress, clicenseno, ctypeoflicense, cwastegroup, ctelno, cfaxno, cexpireddate, cpostalcode, cstate);
                            dp.txtUpdatingFile.Text = counter.ToString();
                            // Progress is a fraction from 0 to 1: with 4 records the bar moves to
                            // 0.25, 0.5, 0.75 and 1. The float casts avoid integer division, which
                            // would give 0 until the last record.
                            percentage = (float)counter / (float)contCompany.Length;
                            dp.downloadBar.ProgressTo(percentage, 1, Easing.Linear);
                            counter++;
                            // The 50 ms pause lets the counter and bar repaint between inserts; it
                            // adds about 5 seconds per 100 records.
                            await Task.Delay(50);

                        }
                        // The sync time is stored only after every record was inserted.
                        DateTime lastsync = DateTime.Now;
                        App.Database.InsertLastSync(App.cachedAccessCredential.Username, lastsync);

                        title = "Update Success";
                        msg = "Records successfully updated.";
                    }
                    else
                    {
                        title = "Update Failed";
                        msg = "Records failed to update.";
                    }

                    // The popup is dismissed and half a second passes before the alert appears.
                    PopUpBase.DismissPopup();
                    await Task.Delay(500);
                    Alert.Display(msg, title, "OK");
                }

            }
            catch (Exception ex)
            {
                // Errors here go to ErrorLog rather than Insights, and the popup is dismissed so
                // the form is usable again.
                ErrorLog.Save("syncOfflineDB", ex);
                PopUpBase.DismissPopup();
                Alert.Display("Records failed to update.", "Update Failed", "OK");

            }
        }

        /// <summary>
        /// Setting each picker's SelectedIndex to -1 raises its change handler: the off-site and
        /// category handlers run their else branches and clear the same cont* fields again, while
        /// the state, district and area handlers ignore -1. District and area keep their loaded
        /// items but are disabled and greyed until a state is chosen again.
        /// </summary>
        private void CleanState()
        {
            try 
	        {	        
		        txtPremiseName.Text = "";
                txtLicenseNo.Text = "";
                txtVehicleNo.Text = "";
                contStateCode = "";
                contCityCode = "";
                contAreaCode = "";
                contWasteCode = "";
                contTypeOfLicense = "";

                contLicenseCategory = "";
                contCategory = "";
                contType = "";

                offSiteRecoveryFacilityPicker.SelectedIndex = -1;
                categoryFacilityPicker.SelectedIndex = -1;

                statePicker.SelectedIndex = -1;

                districtPicker.SelectedIndex = -1;
                districtPicker.IsEnabled = false;
                districtLayout.BackgroundColor = Styles.Colors.Background.DarkGray;
                
                areaPicker.SelectedIndex = -1;
                areaPicker.IsEnabled = false;
                areaLayout.BackgroundColor = Styles.Colors.Background.DarkGray;

                typeOfLicensePicker.SelectedIndex = -1;
                
                // Restores the starting text so the label no longer shows a previous choice.
                lblLicenseCategory.Text = "LICENSE CATEGORY";
                
                wasteCodePicker.SelectedIndex = -1;
            }
	        catch (Exception ex)
	        {
                Insights.Send("CleanState", ex);

	        }
        }

        /// <summary>
        /// Adds the fixed list only when the picker is empty, so repeated OnAppearing calls do not
        /// duplicate it. Each name's position is its index in the off-site handler: 29 names for
        /// indexes 0 to 28.
        /// </summary>
        private void PopulateOffsiteRecovery()
        {
            try
            {
                if (offSiteRecoveryFacilityPicker.Items.Count <= 0)
                {
                    offSiteRecoveryFacilityPicker.Items.Add("Gypsum");
                    offSiteRecoveryFacilityPicker.Items.Add("E-Waste (Full)");
                    offSiteRecoveryFacilityPicker.Items.Add("E-Waste (Partial)");
                    offSiteRecoveryFacilityPicker.Items.Add("Heavy Metal Sludge / Rubber");
                    offSiteRecoveryFacilityPicker.Items.Add("Dross / Ash / Slag / Clinker");
                    offSiteRecoveryFacilityPicker.Items.Add("Mineral Sludge");
                    offSiteRecoveryFacilityPicker.Items.Add("Asbestos");
                    offSiteRecoveryFacilityPicker.Items.Add("Oil & Hydrocarbon");
                    offSiteRecoveryFacilityPicker.Items.Add("Acid & Alkali");
                    offSiteRecoveryFacilityPicker.Items.Add("Mixed Wastes");
                    offSiteRecoveryFacilityPicker.Items.Add("Clinical/Pharmaceutical");
                    offSiteRecoveryFacilityPicker.Items.Add("Ink & Paint Sludge");
                    offSiteRecoveryFacilityPicker.Items.Add("Used Containers");
                    offSiteRecoveryFacilityPicker.Items.Add("Rubber Sludge");
                    offSiteRecoveryFacilityPicker.Items.Add("Spent Solvent");
                    offSiteRecoveryFacilityPicker.Items.Add("Residue");
                    offSiteRecoveryFacilityPicker.Items.Add("Batteries");
                    offSiteRecoveryFacilityPicker.Items.Add("Papers & Plastic");
                    offSiteRecoveryFacilityPicker.Items.Add("Phenol / Spent Adhesive / Spent Resin");
                    offSiteRecoveryFacilityPicker.Items.Add("Catalyst");
                    offSiteRecoveryFacilityPicker.Items.Add("Expired Drug");
                    offSiteRecoveryFacilityPicker.Items.Add("Contaminated Land/Soil");
                    offSiteRecoveryFacilityPicker.Items.Add("Peroxide Agent");
                    offSiteRecoveryFacilityPicker.Items.Add("Contaminated Active Carbon");
                    offSiteRecoveryFacilityPicker.Items.Add("Photographic Waste");
                    offSiteRecoveryFacilityPicker.Items.Add("Chemical Waste");
                    offSiteRecoveryFacilityPicker.Items.Add("Mercury");
                    offSiteRecoveryFacilityPicker.Items.Add("Arcenic");
                    offSiteRecoveryFacilityPicker.Items.Add("Sludge Contain Cynide");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateOffsiteRecovery", ex);

            }
        }

        /// <summary>
        /// Seven fixed names; their positions are the indexes tested in the category handler, where
        /// index 5 has no branch of its own.
        /// </summary>
        private void PopulateCategoryFacility()
        {
            try
            {
                if (categoryFacilityPicker.Items.Count <= 0)
                {
                    categoryFacilityPicker.Items.Add("INCINERATOR FACILITIES");
                    categoryFacilityPicker.Items.Add("OFF-SITE STORAGE");
                    categoryFacilityPicker.Items.Add("OFF-SITE TREATMENT");
                    categoryFacilityPicker.Items.Add("Heavy Metal Sludge / Rubber");
                    categoryFacilityPicker.Items.Add("ON-SITE TREATMENT");
                    categoryFacilityPicker.Items.Add("SECURED LANDFILL");
                    categoryFacilityPicker.Items.Add("LICENSED TRANSPORTATION");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateCategoryFacility", ex);

            }
        }

        /// <summary>
        /// Fills the state picker only with states whose description matches the logged-in user's
        /// StateDesc, ignoring case, so the user can pick only that state. The cached list is read
        /// first and AppAgent.GetState is called only when the cache returns null. Either path that
        /// fills the picker ends by starting PopulateLicenseCategory without awaiting it.
        /// </summary>
        private async void PopulateState()
        {
            try 
	        {

		        var cacheLogin = await cxCache.AccessCredential.Collect();
                App.cachedState = await cxCache.State.Collect();

                if (App.cachedState == null)
                {

                    LoadingPanel.Show(true);
                    var result = await AppAgent.GetState(contSignature, contAppKey);
                    LoadingPanel.Show(false);

                    if (result != null && result.Length > 0)
                    {
                        // App.cachedState stays null on this path; storing the result lets the
                        // state change handler load it through cxCache.State.Collect.
                        await cxCache.State.Store(cxCache.State.container(result));

                        statePicker.Items.Clear();
                        foreach (var s in result.Where(x => x.StateDesc.ToUpper() == cacheLogin.StateDesc.ToUpper()))
                        {
                            statePicker.Items.Add(s.StateDesc.ToString());
                        }

                        PopulateLicenseCategory();

                    }

                }
                else 
	            {
                    // The Items.Count check skips refilling when the page appears again.
                    if (statePicker.Items.Count <= 0)
                    {
                        statePicker.Items.Clear();

                        foreach (var s in App.cachedState.State.Where(x => x.StateDesc.ToUpper() == cacheLogin.StateDesc.ToUpper()))
                        {
                            statePicker.Items.Add(s.StateDesc.ToString());
                        }

                        PopulateLicenseCategory();

                    }
	            }

	        }
	        catch (Exception ex)
	        {
                Insights.Send("PopulateState", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");

	        }

        }

        /// <summary>
        /// Always asks the server, with no cache. cities and the district items are replaced
        /// together so their indexes stay aligned; when no cities come back, the previous cities
        /// and items stay and a no-data alert is shown.
        /// </summary>
        private async void PopulateCity(string statecode)
        {
            try
            {
                LoadingPanel.Show(true);
                var result = await AppAgent.GetCity(contSignature, contAppKey, statecode);
                LoadingPanel.Show(false);

                if (result != null && result.Length > 0)
                {
                    cities = result;
                    districtPicker.Items.Clear();

                    foreach (var s in result)
                    {
                        districtPicker.Items.Add(s.CityDesc.ToString());
                    }
                    districtPicker.IsEnabled = true;
                    districtLayout.BackgroundColor = Styles.Colors.Background.LightYellow;
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateCity", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");

            }
        }

        /// <summary>
        /// Same pattern as PopulateCity for areas of the given state and city; areas and the area
        /// items are replaced together only when rows come back.
        /// </summary>
        private async void PopulateArea(string statecode, string citycode)
        {
            try
            {
                LoadingPanel.Show(true);
                var result = await AppAgent.GetArea(contSignature, contAppKey, statecode, citycode);
                LoadingPanel.Show(false);

                if (result != null && result.Length > 0)
                {
                    areas = result;
                    areaPicker.Items.Clear();

                    foreach (var s in result)
                    {
                        areaPicker.Items.Add(s.AreaDesc.ToString());
                    }
                    areaPicker.IsEnabled = true;
                    areaLayout.BackgroundColor = Styles.Colors.Background.LightYellow;
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateArea", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");

            }
        }

        /// <summary>
        /// Second step of the loading chain after the fixed lists. On the server path
        /// PopulateTypeOfLicense runs only when the request returned rows; on the cache path it
        /// runs every time, even if the picker was already filled.
        /// </summary>
        private async void PopulateWasteCode()
        {
            try
            {
                // App.cachedWasteCode is read from cxCache again on every call.
                App.cachedWasteCode = await cxCache.WasteCode.Collect();

                if (App.cachedWasteCode == null)
                {
                    LoadingPanel.Show(true);
                    var result = await AppAgent.GetWasteCode(contSignature, contAppKey);
                    LoadingPanel.Show(false);

                    if (result != null && result.Length > 0)
                    {
                        await cxCache.WasteCode.Store(cxCache.WasteCode.container(result));

                        wasteCodePicker.Items.Clear();
                        foreach (var s in result)
                        {
                            wasteCodePicker.Items.Add(s.ItemCode.ToString());
                        }

                        PopulateTypeOfLicense();

                    }

                }
                else
                {
                    if (wasteCodePicker.Items.Count <= 0)
                    {
                        wasteCodePicker.Items.Clear();
                        foreach (var s in App.cachedWasteCode.WasteCode)
                        {
                            wasteCodePicker.Items.Add(s.ItemCode.ToString());
                        }
                    }
                    PopulateTypeOfLicense();

                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateWasteCode", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Fills the license type picker, then starts PopulateState. On the server path
        /// App.cachedTypeOfLicense stays null, so the type-of-license handler collects it from
        /// cache on the first selection.
        /// </summary>
        private async void PopulateTypeOfLicense()
        {
            try
            {
                App.cachedTypeOfLicense = await cxCache.TypeOfLicense.Collect();

                if (App.cachedTypeOfLicense == null)
                {
                    LoadingPanel.Show(true);
                    var result = await AppAgent.GetTypeOfLicense(contSignature, contAppKey);
                    LoadingPanel.Show(false);

                    if (result != null && result.Length > 0)
                    {
                        await cxCache.TypeOfLicense.Store(cxCache.TypeOfLicense.container(result));

                        typeOfLicensePicker.Items.Clear();
                        foreach (var s in result)
                        {
                            typeOfLicensePicker.Items.Add(s.CodeDesc.ToString());
                        }

                        PopulateState();

                    }

                }
                else
                {
                    if (typeOfLicensePicker.Items.Count <= 0)
                    {
                        typeOfLicensePicker.Items.Clear();
                        foreach (var s in App.cachedTypeOfLicense.TypeOfLicense)
                        {
                            typeOfLicensePicker.Items.Add(s.CodeDesc.ToString());
                        }
                    }

                    PopulateState();

                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateTypeOfLicense", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Returns a Task so the tap handler can await it before checking listLC. Once listLC has
        /// entries nothing is reloaded, even if the cache later changes.
        /// </summary>
        private async Task PopulateLicenseCategory()
        {
            try 
            {
                if (listLC.Count <= 0)
                {
                    App.cachedLicenseCategory = await cxCache.LicenseCategory.Collect();

                    if (App.cachedLicenseCategory == null)
                    {
                        LoadingPanel.Show(true);
                        var result = await AppAgent.GetLicenseCategory(contSignature, contAppKey);
                        LoadingPanel.Show(false);

                        if (result != null && result.Length > 0)
                        {
                            await cxCache.LicenseCategory.Store(cxCache.LicenseCategory.container(result));

                            foreach (var s in result)
                            {
                                // Codes and descriptions are copied into Container_LicenseCategory
                                // items, the form the LicenseCategory page is given.
                                listLC.Add(new Container_LicenseCategory{ LicenseCode = s.LicenseCode.ToString(), LicenseDesc = s.LicenseDesc.ToString() });
                            }
                        }
                    }
                    else if (listLC.Count <= 0)
                    {
                        listLC.Clear();
                        foreach (var s in App.cachedLicenseCategory.LicenseCategory)
                        {
                            listLC.Add(new Container_LicenseCategory{ LicenseCode = s.LicenseCode.ToString(), LicenseDesc = s.LicenseDesc.ToString() });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateLicenseCategory", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Sends the search only when at least one of the twelve criteria is non-empty, otherwise
        /// shows the search prompt. Rows open a FacilitySearchResult page; a null or empty answer
        /// gives the no-data alert.
        /// </summary>
        private async void GetFacilityData(string signature, string appKey, string premiseid, string premisename, string statecode, 
                string citycode, string areacode, string licenseno, string typeoflicense, string licensecategory, string vehicleno, string itemcode,
                string contcategory, string conttype)
        {
            try
            {
                // Choosing only off-site index 2 gives contcategory "18" and conttype "R", which
                // passes this check even with every text field empty.
                if (!string.IsNullOrEmpty(premiseid) || !string.IsNullOrEmpty(premisename) || !string.IsNullOrEmpty(statecode) || !string.IsNullOrEmpty(citycode) ||
                    !string.IsNullOrEmpty(areacode) || !string.IsNullOrEmpty(licenseno) || !string.IsNullOrEmpty(typeoflicense) || !string.IsNullOrEmpty(licensecategory) ||
                    !string.IsNullOrEmpty(vehicleno) || !string.IsNullOrEmpty(itemcode) || !string.IsNullOrEmpty(contcategory) || !string.IsNullOrEmpty(conttype))
                {
                    LoadingPanel.Show(true);
                    var result = await AppAgent.GetFacilityData(signature, appKey, premiseid, premisename, statecode, citycode, areacode, licenseno, typeoflicense, licensecategory, vehicleno, itemcode, contcategory, conttype);
                    LoadingPanel.Show(false);

                    if (result != null && result.Length > 0)
                    {
                        await Navigation.PushAsync(new FacilitySearchResult("Facility", result));
                    }
                    else
                    {
                        Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                    }
                }
                else
                {
                    Alert.Display(Strings.SearchMessage, Strings.SearchTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("GetFacilityData", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Searches the local facility table by premise name and license number only, needing at
        /// least one of them to be non-empty. Rows are copied into container_company so the same
        /// FacilitySearchResult page can show them.
        /// </summary>
        private async Task GetFacilityDataOffline(string premisename, string licenseno) {

            try 
	        {
                if (premisename != "" || licenseno != "")
                {
                    LoadingPanel.Show(true);
                    contFacilityOffline = App.Database.GetFacilityDataOffline(premisename, licenseno);
                    // The local query has already returned; the fixed 3-second delay keeps the
                    // loading panel on screen for that time before results appear.
                    await Task.Delay(3000);
                    if (contFacilityOffline != null && contFacilityOffline.Count > 0) 
                    {
                        List<container_company> eList = new List<container_company>();

                        foreach (var c in contFacilityOffline)
                        {
                            eList.Add(new container_company
                            {
                                ID = c.ID,
                                Name = c.Name,
                                Address = c.Address,
                                LicenseNo = c.LicenseNo,
                                TypeOfLicense = c.TypeOfLicense,
                                WasteGroup = c.WasteGroup,
                                TelNo = c.TelNo,
                                FaxNo = c.FaxNo,
                                ExpiredDate = c.ExpiredDate,
                                PostalCode = c.PostalCode,
                                State = c.State
                            });   
                        }

                        // MoreLinq's DistinctBy keeps the first row for each ID, so a facility
                        // returned several times is listed once.
                        eList = eList.DistinctBy(x => x.ID).ToList();
                        LoadingPanel.Show(false);

                        await Navigation.PushAsync(new FacilitySearchResult("Facility", eList.ToArray()));
                    }
                    else 
	                {
                        LoadingPanel.Show(false);

                        Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
	                }
                }
                else 
	            {
                    Alert.Display(Strings.SearchMessage, Strings.SearchTitle, "OK");
	            }
	        }
	        catch (Exception ex)
	        {
                // Failures here are only logged to ErrorLog; no alert is shown on this path.
                ErrorLog.Save("GetFacilityDataOffline", ex);
	        }
        }


    }
}
