/*
 * Builds a Xamarin.Forms search page for one premise, where the user picks a waste code, an
 * inventory type and a date range, then runs the search and opens a result page. The constructor
 * builds the whole layout and wires every handler. The handlers write the user's choices into
 * string fields, and the Search tap reads those fields and passes them to GetInventory. The waste
 * code picker is filled from a service call on its first tap, while the inventory type picker gets
 * four fixed labels whose index maps to a pair of codes. Exceptions are caught in place and sent
 * to Insights, and service failures also show an alert.
 */
using System;
using System.Linq;
using Xamarin.Forms;

using Shared.Classes.FileSystem;

using Shared.StrongTypings;

using Shared.Classes.Components.Toolbar;
using Shared.Classes.Components;
using Shared.Settings.Styles;
using Shared.Settings;
using Shared.Settings.Libraries;
using Shared.Settings.Panels;
using Shared.Settings.Styles.Pages;

using Shared.Services.Logs;
using Shared.Services.WCF;

using Shared.Classes.Dependencies.Interfaces;

namespace Shared.Modules.Pages.Inventory
{
    /// <summary>
    /// Holds all of its UI state in private fields, and the handlers read those fields instead of
    /// taking arguments, so the search uses whatever values are current when Search is tapped.
    /// </summary>
    public class Inventory : ContentPage
    {
        #region Layout
        cxLabel title;
        cxLabel parameterOption;

        /// <summary>
        /// Filled with item codes by PopulateWasteCode; its selected text becomes contWasteCode.
        /// </summary>
        cxPicker wasteCodePicker;
        /// <summary>
        /// Filled with four fixed labels by PopulateInventoryType; its selected index becomes
        /// contTermID and contTransType.
        /// </summary>
        cxPicker inventoryTypePicker;

        /// <summary>
        /// Both use the dd/MM/yyyy format, the same format used for the date strings sent to the
        /// search.
        /// </summary>
        cxDatePicker dateStart, dateEnd;

        ScrollView scroll;
        /// <summary>
        /// btnSearch is a StackLayout holding a label, not a button, so a TapGestureRecognizer
        /// handles its taps.
        /// </summary>
        StackLayout titleLayout, parameterOptionLayout, wasteCodeLayout, inventoryTypeLayout, btnSearch;
        #endregion

        #region Content
        /// <summary>
        /// Signature, app key and premise come from the constructor and go unchanged into every
        /// service call.
        /// </summary>
        string contSignature, contAppKey, contPremiseID = "", contPremiseName = "";

        /// <summary>
        /// Filters start empty, and a filter the user never picks is sent to the search as an empty
        /// string.
        /// </summary>
        string contWasteCode = "", contTermID = "", contTransType = "";
        /// <summary>
        /// Empty until OnAppearing, a date selection or Reset writes them in dd/MM/yyyy form.
        /// </summary>
        string contStartDate = "", contEndDate = "";
        #endregion

        public Inventory(string signature, string appkey, string premiseID, string premiseName)
        {
            // Any exception here stops the remaining setup and wiring, and it is reported to
            // Insights instead of being thrown to the code that creates the page.
            try
            {
                contSignature = signature;
                contAppKey = appkey;
                contPremiseID = premiseID;
                contPremiseName = premiseName;

                // The navigation bar shows the premise name, not the "Advanced Search" heading
                // below it.
                Title = contPremiseName;

                title = new cxLabel
                {
                    Text = "Advanced Search",
                    FontSize = 20,
                    FontFamily = Shared.Settings.Styles.Fonts.BaseBold,
                    TextColor = Color.Black
                };

                titleLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(20, 25, 10, 10),
                    BackgroundColor = Color.White,

                    Children = { title }
                };

                parameterOption = new cxLabel
                {
                    Text = "Parameter option",
                    FontSize = 14,
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    TextColor = Shared.Settings.Styles.Colors.Background.DarkGray
                };
                var labelPeriod = new cxLabel
                {
                    Text = "Transaction Period",
                    FontSize = 14,
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    TextColor = Shared.Settings.Styles.Colors.Background.DarkGray
                };

                var icoWasteCode = new Image
                {
                    Source = Shared.Classes.Optimizer.Image.FromFile("ic_wasteCode"),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 70,
                    WidthRequest = 70
                };

                var icoInventorySearch = new Image
                {
                    Source = Shared.Classes.Optimizer.Image.FromFile("ic_inventorySearch"),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 70,
                    WidthRequest = 70
                };

                // Starts disabled and is enabled only when PopulateWasteCode receives a non-empty
                // result, so users reach it by tapping the tile around it.
                wasteCodePicker = new cxPicker
                {
                    Title = "Waste Code",
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    Alignment = TextAlignment.Center,
                    FontSize = Shared.Settings.Styles.Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Shared.Settings.Styles.Colors.Background.DarkGray,
                    IsEnabled = false
                };

                // Icon tile inside wasteCodeLayout; it gets the same tap recognizer as the outer
                // tile.
                var icoWasteCodeLayout = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(0, 25, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,

                    BackgroundColor = Shared.Settings.Styles.Colors.Background.LightGreen,
                    HeightRequest = 70,
                    WidthRequest = 70,

                    Children = { icoWasteCode }
                };

                var icoInventorySearchLayout = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(0, 25, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,

                    BackgroundColor = Shared.Settings.Styles.Colors.Background.LightYellow,
                    HeightRequest = 70,
                    WidthRequest = 70,

                    Children = { icoInventorySearch }
                };

                // Whole green tile, icon and picker together; tapping anywhere on it runs
                // PopulateWasteCode.
                wasteCodeLayout = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    BackgroundColor = Shared.Settings.Styles.Colors.Background.LightGreen,
                    HeightRequest = 150,
                    WidthRequest = 100,
                    Children =
                    {
                        icoWasteCodeLayout,
                        wasteCodePicker,
                    }
                };

                // Created disabled; the tile tap opens it through Focus after
                // PopulateInventoryType fills it.
                inventoryTypePicker = new cxPicker
                {
                    Title = "Inventory Type",
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    Alignment = TextAlignment.Center,
                    FontSize = Shared.Settings.Styles.Sizes.Font.Base,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Shared.Settings.Styles.Colors.Background.DarkGray,
                    IsEnabled = false
                };


                inventoryTypeLayout = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    BackgroundColor = Shared.Settings.Styles.Colors.Background.LightYellow,
                    HeightRequest = 150,
                    WidthRequest = 100,
                    Children =
                    {
                        icoInventorySearchLayout,

                        inventoryTypePicker
                    }
                };

                // Puts the waste code and inventory type tiles side by side in one horizontal row.
                var btnParameterCombined = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        wasteCodeLayout,
                        inventoryTypeLayout
                    }
                };


                parameterOptionLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    Padding = new Thickness(20, 10, 20, 20),
                    BackgroundColor = Color.White,
                    Children =
                    {
                        parameterOption,
                        btnParameterCombined
                    }
                };

                // The picker shows today's date by default, and OnAppearing copies that into
                // contStartDate.
                dateStart = new cxDatePicker
                {
                    Format = "dd/MM/yyyy",
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    FontSize = Shared.Settings.Styles.Sizes.Font.Base,
                    TextColor = Shared.Settings.Styles.Colors.Background.DarkGray,
                    Alignment = TextAlignment.Center
                };

                dateEnd = new cxDatePicker
                {
                    Format = "dd/MM/yyyy",
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    FontSize = Shared.Settings.Styles.Sizes.Font.Base,
                    TextColor = Shared.Settings.Styles.Colors.Background.DarkGray,
                    Alignment = TextAlignment.Center
                };

                // The buttons sit under their pickers and open them through Focus, shown in the
                // Clicked handlers below.
                var btnStartDate = new cxButton
                {
                    Text = "Start Date",
                    TextColor = Color.White,
                    FontSize = 15,
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    BackgroundColor = Shared.Settings.Styles.Colors.Background.Brand,
                    HeightRequest = 40
                };

                var btnEndDate = new cxButton
                {
                    Text = "End Date",
                    TextColor = Color.White,
                    FontSize = 15,
                    FontFamily = Shared.Settings.Styles.Fonts.Base,
                    BackgroundColor = Shared.Settings.Styles.Colors.Background.Dark,
                    HeightRequest = 40
                };

                // Start picker and its button stacked vertically; chosenEndDate mirrors it for the
                // end date.
                var chosenStartDate = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    Children =
                    {
                        dateStart,
                        btnStartDate
                    }
                };

                var chosenEndDate = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,

                    Children =
                    {
                        dateEnd,
                        btnEndDate
                    }
                };

                var chosenDate = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 10, 0, 10),

                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        chosenStartDate,
                        chosenEndDate
                    }
                };

                var periodOptionLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    Padding = new Thickness(20, 10, 20, 20),
                    BackgroundColor = Color.White,
                    Children =
                    {
                        labelPeriod,
                        chosenDate
                    }
                };


                // Placed below the scroll view in Content, not inside it, so it stays at the
                // bottom while the form scrolls.
                btnSearch = new StackLayout
                {
                    Spacing = 0,
                    HeightRequest = 50,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Shared.Settings.Styles.Colors.Background.Dark,
                    Children =
                    {
                        new cxLabel
                        {
                            Text = "Search",
                            TextColor = Color.White,
                            FontSize = 20,
                            HorizontalOptions  = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            FontFamily = Shared.Settings.Styles.Fonts.Base
                        },
                    }
                };

                // Stacks the heading, the parameter tiles, a one-unit divider line and the period
                // section, all of which scroll together.
                scroll = new ScrollView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Color.White,
                    Content = new StackLayout
                    {
                        Padding = new Thickness(0, 0, 0, 0),
                        Spacing = 0,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.White,
                        Children =
                        {
                            titleLayout,
                            parameterOptionLayout,
                            LayoutLine.borderX(Colors.Background.Dark, 1),
                            periodOptionLayout
                        }
                    }
                };


                Content = new StackLayout
                {
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        scroll,
                        btnSearch
                    }
                };


                // Reset restores the form to its start state: both dates set to now, filters
                // empty, pickers with no selection.
                var btnReset = Toolbar.Primary
                (
                    "Reset",
                    "ic_recycle_bin.png",
                    new Command(() =>
                    {
                        dateStart.Date = System.DateTime.Now;
                        dateEnd.Date = System.DateTime.Now;

                        contWasteCode = "";
                        contTermID = "";
                        contTransType = "";

                        // Rebuilds both date strings straight from the pickers so they match the
                        // dates just set.
                        contStartDate = dateStart.Date.ToString("dd/MM/yyyy");
                        contEndDate = dateEnd.Date.ToString("dd/MM/yyyy");

                        // Index -1 clears the selection, and neither SelectedIndexChanged handler
                        // writes anything for -1, so the empty filters set above stay empty.
                        wasteCodePicker.SelectedIndex = -1;
                        inventoryTypePicker.SelectedIndex = -1;
                    })
                );

                ToolbarItems.Add(btnReset);


                // Ignores -1, which comes from Reset or an empty picker, so contWasteCode keeps
                // its current value in that case.
                wasteCodePicker.SelectedIndexChanged += (sender, e) =>
                {
                    if (wasteCodePicker.SelectedIndex != -1)
                    {
                        // The item text is the ItemCode string added in PopulateWasteCode, so the
                        // code itself is what gets sent to the search.
                        contWasteCode = wasteCodePicker.Items[wasteCodePicker.SelectedIndex];
                    }
                };

                // Maps the fixed label order from PopulateInventoryType to term and transaction
                // codes, so the two lists must stay in the same order; for example, index 2,
                // "Adjust(-)", gives term "2" and type "1".
                inventoryTypePicker.SelectedIndexChanged += (sender, e) =>
                {
                    // Index 0, "Addition", maps to term "0" and type "0".
                    if (inventoryTypePicker.SelectedIndex == 0)
                    {
                        contTermID = "0";
                        contTransType = "0";
                    }
                    else if (inventoryTypePicker.SelectedIndex == 1)
                    {
                        contTermID = "2";
                        contTransType = "0";
                    }
                    else if (inventoryTypePicker.SelectedIndex == 2)
                    {
                        contTermID = "2";
                        contTransType = "1";
                    }
                    else if (inventoryTypePicker.SelectedIndex == 3)
                    {
                        contTermID = "1";
                        contTransType = "1";
                    }
                };

                // Picking a start date moves the end date to the same day and stops earlier end
                // dates; for example, picking 10/03/2020 sets dateEnd to 10/03/2020 with that as
                // its minimum.
                dateStart.DateSelected += (sender, e) => {

                    // The search receives dates as dd/MM/yyyy strings, not DateTime values.
                    contStartDate = dateStart.Date.ToString("dd/MM/yyyy");
                    dateEnd.Date = dateStart.Date;
                    dateEnd.MinimumDate = dateStart.Date;
                };

                dateEnd.DateSelected += (sender, e) => {

                    // Only this handler updates contEndDate when the user picks an end date.
                    contEndDate = dateEnd.Date.ToString("dd/MM/yyyy");


                };

                // Focus gives the date picker input focus, which opens its selection UI from the
                // button tap.
                btnStartDate.Clicked += (sender, e) =>
                {
                    dateStart.Focus();
                };

                btnEndDate.Clicked += (sender, e) =>
                {
                    dateEnd.Focus();
                };


                // One recognizer is added to both the outer tile and the icon tile inside it, so a
                // tap on either one runs PopulateWasteCode.
                TapGestureRecognizer tgrWasteCode = new TapGestureRecognizer();
                tgrWasteCode.NumberOfTapsRequired = 1;
                tgrWasteCode.Tapped += (s, e) =>
                {
                    PopulateWasteCode();
                };
                wasteCodeLayout.GestureRecognizers.Add(tgrWasteCode);
                icoWasteCodeLayout.GestureRecognizers.Add(tgrWasteCode);



                // Same pattern for the inventory type tile and its icon.
                TapGestureRecognizer tgrInventoryType = new TapGestureRecognizer();
                tgrInventoryType.NumberOfTapsRequired = 1;
                tgrInventoryType.Tapped += (s, e) =>
                {
                    PopulateInventoryType();
                };
                inventoryTypeLayout.GestureRecognizers.Add(tgrInventoryType);
                icoInventorySearchLayout.GestureRecognizers.Add(tgrInventoryType);




                // Reads the fields when tapped, so it sends the latest choices, with empty strings
                // for any filter never chosen.
                TapGestureRecognizer tgrSearch = new TapGestureRecognizer();
                tgrSearch.NumberOfTapsRequired = 1;
                tgrSearch.Tapped += (s, e) =>
                {
                    GetInventory(contSignature, contAppKey, contPremiseID, contWasteCode, contTermID, contTransType, contStartDate, contEndDate);
                };
                btnSearch.GestureRecognizers.Add(tgrSearch);
            }


            catch (Exception ex)
            {
                // Only logs the error; the page stays on screen in whatever state construction
                // reached.
                Insights.Send("Layout", ex);
            }

        }

        /// <summary>
        /// Runs on every appearance, including a return from the result page, and copies the
        /// pickers' current dates into the strings, so a search with untouched dates still sends
        /// today's date for both ends.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                contStartDate = dateStart.Date.ToString("dd/MM/yyyy");
                contEndDate = dateEnd.Date.ToString("dd/MM/yyyy");
            }
            catch (Exception ex)
            {
                Insights.Send("OnAppearing", ex);
            }
        }

        /// <summary>
        /// Calls the service only while the picker is empty, and later taps just reopen it. A null
        /// or empty result leaves the picker empty and disabled, so the next tap tries again.
        /// Because the method is async void, the try/catch here is the only place its errors are
        /// handled.
        /// </summary>
        private async void PopulateWasteCode()
        {
            try
            {
                if (wasteCodePicker.Items.Count <= 0)
                {
                    // The loading panel covers the await, and the catch block also hides it, so a
                    // failed request does not leave it showing.
                    LoadingPanel.Show(true);

                    var transWasteCode = await AppAgent.GetWasteCode(contSignature, contAppKey);

                    LoadingPanel.Show(false);
                    if (transWasteCode != null && transWasteCode.Length != 0)
                    {
                        // Enabled only when data arrived, which makes the picker usable from here
                        // on.
                        wasteCodePicker.IsEnabled = true;

                        foreach (var dataWasteCode in transWasteCode)
                        {
                            // Adds each result's ItemCode as picker text; the selection handler
                            // reads this text back as the waste code.
                            wasteCodePicker.Items.Add(dataWasteCode.ItemCode.ToString());
                        }

                        // Opens the picker right after filling it, so the first tap both loads the
                        // list and shows it.
                        wasteCodePicker.Focus();

                    }
                }
                else
                {
                    wasteCodePicker.Focus();
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateWasteCode", ex);
                LoadingPanel.Show(false);
                // Request failures show an alert, while an empty result shows nothing.
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Fills the four labels only once. Their order fixes the index-to-code mapping in the
        /// SelectedIndexChanged handler, so inserting or reordering labels changes the codes that
        /// get sent.
        /// </summary>
        private void PopulateInventoryType()
        {
            try
            {
                if (inventoryTypePicker.Items.Count <= 0)
                {
                    inventoryTypePicker.Items.Add("Addition");
                    inventoryTypePicker.Items.Add("Adjust(+)");
                    inventoryTypePicker.Items.Add("Adjust(-)");
                    inventoryTypePicker.Items.Add("Reused");

                    inventoryTypePicker.Focus();
                }
                else
                {
                    inventoryTypePicker.Focus();
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PopulateInventoryType", ex);
            }
        }

        /// <summary>
        /// Sends all filters to ListInventoryCustom. A non-empty result opens InventorySearchResult
        /// with the list and the date strings, and a null or empty result shows the no-data alert
        /// instead.
        /// </summary>
        private async void GetInventory(string signature, string appKey, string premiseID, string wasteCode, string termID, string transType, string startDate, string endDate)
        {
            try
            {
                LoadingPanel.Show(true);
                var transactionList = await AppAgent.ListInventoryCustom(signature, appKey, premiseID, wasteCode, termID, transType, startDate, endDate);

                LoadingPanel.Show(false);

                if (transactionList != null && transactionList.Length != 0)
                {
                    // Pushes with animation, passing the premise from the fields; the Search tap
                    // passes the same premise ID as an argument.
                    await Navigation.PushAsync((new InventorySearchResult("Inventory", contPremiseID, contPremiseName, transactionList, startDate, endDate)), true);
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("GetInventory", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Returning true stops the platform's default back handling, and PromptBack pops the page
        /// itself. Because PromptBack is async void, this returns before the pop finishes.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptBack();
            return (true);
        }

        /// <summary>
        /// Asks a yes/no quit question. A "Yes" closes the app only on Android, through the IGadget
        /// dependency, and does nothing on any other platform.
        /// </summary>
        private async void PromptQuit()
        {
            try
            {
                var promptExit = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");

                if (promptExit)
                {
                    // Close_App is looked up through DependencyService, so a platform-side IGadget
                    // implementation must be registered for this call to work.
                    if (Device.OS == TargetPlatform.Android)
                    {
                        DependencyService.Get<IGadget>().Close_App();
                    }
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PromptQuit", ex);
            }
        }

        /// <summary>
        /// Pops this page with animation, and any navigation error is only logged.
        /// </summary>
        private async void PromptBack()
        {
            try
            {
                await Navigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                Insights.Send("PromptBack", ex);
            }
        }
    }
}
