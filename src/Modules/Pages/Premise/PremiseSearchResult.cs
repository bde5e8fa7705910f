/*
 * Shows a list of premise search results under a name and address header row, and acts on the
 * premise the user picks. The constructor builds the layout and binds the list to the distinct
 * company sequence. A selection goes through OnSelection to NavigateTo, which resets the page's
 * string fields through OnAppearing and then fills them from the chosen record. If several rows in
 * the full array share the chosen ID, their license values are joined instead. What follows
 * depends on the Types value given to the constructor: Premise offers Details or Inventory, while
 * WasteLabel sends the ID and name through MessagingCenter and pops the page.
 */
namespace Shared.Modules.Pages.Premise
{
    using System;

    using Shared.Classes.Cache;
    using Shared.Classes.Components;
    using Shared.Classes.Connection;
    using Shared.Classes.Dependencies.Interfaces;
    using Shared.Modules.Pages.Inventory;
    using Shared.Services.Logs;
    using Shared.Settings.Libraries;
    using Shared.Settings.Panels;
    using Shared.Settings.Styles;

    using System.Collections.Generic;
    using System.Linq;

    using Xamarin.Forms;

    using Classes;
    using Classes.Optimizer;
    using static Settings.Libraries.Enumerables;

    /// <summary>
    /// A page holding two views of the same results: the full array, which can hold several rows
    /// per premise ID, and the distinct sequence that the list shows.
    /// </summary>
    public class PremiseSearchResult : ContentPage
    {
        /// <summary>
        /// Header cells: each is a StackLayout with one centred bold label and requests half the
        /// screen width.
        /// </summary>
        private StackLayout premiseIDLayout;
        private StackLayout premiseNameLayout;
        private StackLayout addressLayout;
        private StackLayout allLayout;

        /// <summary>
        /// Every row returned for the search. NavigateTo counts and collects the rows here that
        /// share the selected ID, so it can gather every license of one premise.
        /// </summary>
        private container_company[] contCompany;
        /// <summary>
        /// Bound to the list view, so each premise appears once.
        /// </summary>
        private IEnumerable<container_company> contCompanyDistinct;
        /// <summary>
        /// Decides what a selection does: Premise opens an action sheet, WasteLabel sends the
        /// selection back and pops the page.
        /// </summary>
        private Types contTypeResult;

        /// <summary>
        /// These start with three slots, but when more than one row shares the selected ID,
        /// NavigateTo replaces each with a ToArray result holding exactly that many elements.
        /// </summary>
        private string[] arrLicenseNo = new string[3];
        private string[] arrWasteGroup = new string[3];
        private string[] arrExpiredDate = new string[3];
        private string[] arrLicenseType = new string[3];

        /// <summary>
        /// Passed to the constructor and used as the page Title.
        /// </summary>
        private string contPageTitle = "";
        /// <summary>
        /// These hold the selected premise's values and are passed to the detail or inventory page.
        /// " - " is the placeholder shown for any value that is missing or too short.
        /// </summary>
        private string id = " - ";
        private string name = " - ";
        private string address = " - ";
        private string postalcode = " - ";
        private string state = " - ";
        private string telno = " - ";
        private string faxno = " - ";
        private string licenseNo = " - ";
        private string expireddate = " - ";
        private string typeoflicense = " - ";
        private string wastegroup = " - ";
        /// <summary>
        /// Number of rows in contCompany with the selected ID. Above 1, the license fields become
        /// "|"-joined lists.
        /// </summary>
        private int countID;

        public ListView PremiseSearchResultLV { get; set; }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:Shared.Modules.Pages.Premise.PremiseSearchResult"/> class.
        /// </summary>
        /// <param name="pageTitle">Page title.</param>
        /// <param name="company">Company.</param>
        /// <param name="companyDistinct">Company distinct.</param>
        /// <param name="typeResult">Type result.</param>
        public PremiseSearchResult(string pageTitle, container_company[] company, IEnumerable<container_company> companyDistinct, Types typeResult)
        {
            // Any exception while building the page goes to Insights and is swallowed, so the page
            // can still open without its content.
            try
            {
                contPageTitle = pageTitle;
                contCompany = company;
                contCompanyDistinct = companyDistinct;
                contTypeResult = typeResult;
                Title = contPageTitle;

                premiseIDLayout = new StackLayout
                                      {
                                          Spacing = 0,
                                          Padding = new Thickness(5, 5, 5, 5),
                                          HorizontalOptions = LayoutOptions.CenterAndExpand,
                                          VerticalOptions = LayoutOptions.CenterAndExpand,
                                          WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 2,
                                          Children =
                                              {
                                                  new cxLabel
                                                      {
                                                          Text = "Premise ID",
                                                          TextColor = Color.Black, FontFamily = Fonts.BaseBoldSemi, FontSize = Sizes.Font.DrawerTitle,
                                                          HorizontalTextAlignment = TextAlignment.Center,
                                                          VerticalTextAlignment = TextAlignment.Center
                                                      }
                                              }
                                      };

                premiseNameLayout = new StackLayout
                                        {
                                            Spacing = 0,
                                            Padding = new Thickness(5, 5, 5, 5),
                                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                                            VerticalOptions = LayoutOptions.CenterAndExpand,
                                            WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 2,
                                            Children =
                                                {
                                                    new cxLabel
                                                        {
                                                            Text = "Premise Name",
                                                            TextColor = Color.Black, FontFamily = Fonts.BaseBoldSemi, FontSize = Sizes.Font.DrawerTitle, FontAttributes = FontAttributes.Bold,
                                                            HorizontalTextAlignment = TextAlignment.Center,
                                                            VerticalTextAlignment = TextAlignment.Center
                                                        }
                                                }
                                        };

                addressLayout = new StackLayout
                                    {
                                        Spacing = 0,
                                        Padding = new Thickness(5, 5, 5, 5),
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 2,
                                        Children =
                                            {
                                                new cxLabel { Text = "Address",
                                                    TextColor = Color.Black, FontFamily = Fonts.BaseBoldSemi, FontSize = Sizes.Font.DrawerTitle, FontAttributes = FontAttributes.Bold,
                                                    HorizontalTextAlignment = TextAlignment.Center,
                                                    VerticalTextAlignment = TextAlignment.Center }
                                            }
                                    };

                // Header row laid out horizontally with the name and address cells. Its two
                // half-width requests line it up above the list columns.
                allLayout = new StackLayout
                             {
                                 Spacing = 2,
                                 Padding = new Thickness(5, 5, 5, 5),
                                 HorizontalOptions = LayoutOptions.FillAndExpand,
                                 VerticalOptions = LayoutOptions.FillAndExpand,
                                 Orientation = StackOrientation.Horizontal,
                                 BackgroundColor = Colors.Background.HeaderListView,
                                 Children =
                                     {
                                         premiseNameLayout,
                                         addressLayout
                                     }
                             };

                // The custom list view receives the data template type to render each distinct
                // company.
                PremiseSearchResultLV = new Shared.Classes.Components.ListViews.PremiseSearchResult(typeof(DataTemplates.Premise.PremiseSearchResult))
                                            {
                                                ItemsSource = contCompanyDistinct
                                            };

                PremiseSearchResultLV.IsPullToRefreshEnabled = true;
                // Pull-to-refresh only reassigns the same distinct sequence when a connection
                // exists, and fetches nothing new. IsRefreshing is reset in both cases, so the
                // spinner also stops when offline.
                PremiseSearchResultLV.RefreshCommand = new Command(() =>
                            {
                                if (Connectivity.isConnected)
                                {
                                    PremiseSearchResultLV.ItemsSource = contCompanyDistinct;
                                }

                                PremiseSearchResultLV.IsRefreshing = false;
                            });

                var layout = new StackLayout
                                 {
                                     Spacing = 0,
                                     Padding = new Thickness(0, 0, 0, 0),
                                     HorizontalOptions = LayoutOptions.FillAndExpand,
                                     VerticalOptions = LayoutOptions.FillAndExpand,
                                     Children = { allLayout, PremiseSearchResultLV }
                                 };

                Content = layout;

                // Every tap on a row is handled by OnSelection.
                PremiseSearchResultLV.ItemSelected += (sender, e) => OnSelection(sender, e);
            }
            catch (Exception er)
            {
                Insights.Send("Layout", er);
            }
        }

        private void OnSelection(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing SelectedItem below raises ItemSelected again with a null item. This
                // return stops that second event from navigating.
                if (e.SelectedItem == null)
                {
                    return;
                }

                // NavigateTo is async void, so this call returns at its first await. The selection
                // is then cleared right away, which lets the same row be tapped again.
                NavigateTo(e.SelectedItem as container_company);

                ((ListView)sender).SelectedItem = null;
            }
            catch (Exception er)
            {
                Insights.Send("OnSelection", er);
            }
        }

        /// <summary>
        /// Exceptions here are logged and the loading panel is hidden, so a failed navigation does
        /// not leave the panel showing.
        /// </summary>
        private async void NavigateTo(container_company company)
        {
            try
            {
                // Resets every field to " - " before copying. Without this, values from a
                // previously selected premise would remain wherever the new record has gaps.
                OnAppearing();
                countID = contCompany.Count(n => n.ID == company.ID);

                // Each value is copied only when it has more than one character. For example, a
                // State of "A" leaves the " - " placeholder in place.
                if (company.ID != null && company.ID != "" && company.ID.Length > 1)
                {
                    id = company.ID;
                }

                if (company.Name != null && company.Name != "" && company.Name.Length > 1)
                {
                    name = company.Name;
                }

                if (company.Address != null && company.Address != "" && company.Address.Length > 1)
                {
                    address = company.Address;
                }

                if (company.PostalCode != null && company.PostalCode != "" && company.PostalCode.Length > 1)
                {
                    postalcode = company.PostalCode;
                }

                if (company.State != null && company.State != "" && company.State.Length > 1)
                {
                    state = company.State;
                }

                if (company.TelNo != null && company.TelNo != "" && company.TelNo.Length > 1)
                {
                    telno = company.TelNo;
                }

                if (company.FaxNo != null && company.FaxNo != "" && company.FaxNo.Length > 1)
                {
                    faxno = company.FaxNo;
                }

                if (company.LicenseNo != null && company.LicenseNo != "" && company.LicenseNo.Length > 1)
                {
                    licenseNo = company.LicenseNo;
                }

                if (company.WasteGroup != null && company.WasteGroup != "" && company.WasteGroup.Length > 1)
                {
                    wastegroup = company.WasteGroup;
                }

                // The expiry date is taken only when a license number is also present. It is
                // formatted by Converter.DateTimeToString, not copied as is.
                if (company.ExpiredDate != null && company.ExpiredDate != "" && company.ExpiredDate.Length > 1 &&
                    company.LicenseNo != null && company.LicenseNo != "" && company.LicenseNo.Length > 1)
                {
                    expireddate = Converter.DateTimeToString(company.ExpiredDate);
                }

                if (company.TypeOfLicense != null && company.TypeOfLicense != "" && company.TypeOfLicense.Length > 1)
                {
                    typeoflicense = company.TypeOfLicense;
                }

                // Overwrites the single-row license values. For example, three rows with ID "P1"
                // and licenses "L1", "L2", "L3" give licenseNo "L1|L2|L3". Expiry dates are joined
                // raw here, without conversion, and null entries become empty text between
                // separators.
                if (countID > 1)
                {
                    arrLicenseNo = contCompany.Where(y => y.ID == company.ID).Select(y => y.LicenseNo).ToArray();
                    arrWasteGroup = contCompany.Where(y => y.ID == company.ID).Select(y => y.WasteGroup).ToArray();
                    arrLicenseType = contCompany.Where(y => y.ID == company.ID).Select(y => y.TypeOfLicense).ToArray();
                    arrExpiredDate = contCompany.Where(y => y.ID == company.ID).Select(y => y.ExpiredDate).ToArray();

                    licenseNo = string.Join("|", arrLicenseNo);
                    wastegroup = string.Join("|", arrWasteGroup);
                    typeoflicense = string.Join("|", arrLicenseType);
                    expireddate = string.Join("|", arrExpiredDate);
                }

                if (Settings.Libraries.Enumerables.Types.Premise == contTypeResult)
                {
                    // The answer is compared with the button labels. Any other result, such as
                    // dismissing the sheet, does nothing.
                    string answer = await ActionSheet.Display("Go to : ", "Details", "Inventory");

                    if (answer == "Details")
                    {
                        LoadingPanel.Show(true);

                        // Payload is "ID|Name", sent under the "WasteLabel" message key to any
                        // subscriber before the detail page opens.
                        string param = company.ID + "|" + company.Name;

                        MessagingCenter.Send(new ParamPasser { stringParameter = param }, "WasteLabel");

                        LoadingPanel.Show(false);

                        // name is passed twice: first as the detail page title, then as the
                        // premise name field.
                        await Navigation.PushAsync(new PremiseSearchDetail(name, id, name, address, postalcode, state, telno, faxno, licenseNo, expireddate, typeoflicense, wastegroup, Settings.Libraries.Enumerables.Types.Premise), true);
                    }
                    else if (answer == "Inventory")
                    {
                        LoadingPanel.Show(true);

                        // The credential is collected from the cache and stored on the shared App
                        // field. Its Signature and AppKey are then handed to the Inventory page.
                        AppShared1.App.cachedAccessCredential = await cxCache.AccessCredential.Collect();

                        LoadingPanel.Show(false);

                        await Navigation.PushAsync(new Inventory(AppShared1.App.cachedAccessCredential.Signature, AppShared1.App.cachedAccessCredential.AppKey, id, name), true);
                    }
                }
                else if (contTypeResult == Types.WasteLabel)
                {
                    // In WasteLabel mode, the selection is broadcast and the page returns to the
                    // previous one instead of opening a new page.
                    LoadingPanel.Show(true);

                    string param = company.ID + "|" + company.Name;

                    MessagingCenter.Send(new ParamPasser { stringParameter = param }, "WasteLabel");

                    LoadingPanel.Show(false);

                    await Navigation.PopAsync(true);
                }
            }
            catch (Exception er)
            {
                Insights.Send("NavigateTo", er);
                // Hidden here as well, because the exception may have come after
                // LoadingPanel.Show(true).
                LoadingPanel.Show(false);
            }
        }

        /// <summary>
        /// Runs when the page appears and also at the start of NavigateTo. It resets all display
        /// fields to the " - " placeholder.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                id = " - ";
                name = " - ";
                address = " - ";
                postalcode = " - ";
                state = " - ";
                telno = " - ";
                faxno = " - ";
                licenseNo = " - ";
                expireddate = " - ";
                typeoflicense = " - ";
                wastegroup = " - ";
            }
            catch (Exception er)
            {
                Insights.Send("OnAppearing", er);
            }
        }

        /// <summary>
        /// Returning true cancels the default back handling. PromptBack then pops this page with
        /// animation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptBack();

            return true;
        }

        /// <summary>
        /// Prompt quit.
        /// </summary>
        private async void PromptQuit()
        {
            try
            {
                // The app closes only when the user answers Yes on Android, through the IGadget
                // dependency service. On other platforms, Yes has no effect.
                bool answer = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");

                if (answer)
                {
                    if (Device.OS == TargetPlatform.Android)
                    {
                        DependencyService.Get<IGadget>().Close_App();
                    }
                }
            }
            catch (Exception er)
            {
                Insights.Send("PromptQuit", er);
            }
        }

        /// <summary>
        /// Prompt back.
        /// </summary>
        private async void PromptBack()
        {
            try
            {
                // A failed pop is logged and does not throw.
                await Navigation.PopAsync(true);
            }
            catch (Exception er)
            {
                Insights.Send("PromptBack", er);
            }
        }

        /// <summary>
        /// Same logic as the pull-to-refresh command: rebinds the distinct results when connected
        /// and always stops the refresh indicator.
        /// </summary>
        private void RefreshItems()
        {
            if (Connectivity.isConnected)
            {
                PremiseSearchResultLV.ItemsSource = contCompanyDistinct;
            }

            PremiseSearchResultLV.IsRefreshing = false;
        }

        /// <summary>
        /// Passes the event straight to OnSelection, so it follows the same null check and
        /// navigation.
        /// </summary>
        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            OnSelection(sender, e);
        }
    }
}
