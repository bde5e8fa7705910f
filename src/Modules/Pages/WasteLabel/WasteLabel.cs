/*
 * Lets a user choose a premise and scan a waste-label barcode, then fetches notifications for that
 * premise and label and opens a results page. The constructor builds the layout and wires three
 * actions: Reset, the Search Premise tap and the scan image tap. OnAppearing caches the credential
 * signature and app key in fields and subscribes to "WasteLabel" messages that fill the premise
 * entries. The search path calls ListPremiseByBizregID, which opens PremiseSearchResult. The scan
 * path runs StartScan, which fills the premise ID or the waste code and type and then calls
 * GetNotification once all three are set. The label text " - " marks a waste code or type as not
 * yet scanned, and Reset, StartScan and the notification checks all rely on that exact string.
 */
namespace Shared.Modules.Pages.WasteLabel
{
    #region Libraries

    using ParamPasser = Shared.Classes.ParamPasser;
    using Services = Shared.Services;
    using MoreLinq;  
     
    using LocalCache = Shared.Classes.Cache.cxCache;
    using Shared.Classes;
    using Shared.Classes.Cache;
    using Shared.Classes.Components;
    using Shared.Classes.Components.ActivityLog;
    using Shared.Classes.Components.Toolbar;
    using Shared.Classes.Dependencies.Interfaces;
    using Shared.Forms.Libraries;
    using Shared.Forms.Libraries.Base;
    using Shared.Forms.Settings.Styles;
    using Shared.Settings.Styles.Pages;
    using Shared.Modules.Pages.Premise;
    using Shared.Services.Logs;
    using Shared.Services.WCF;
    using Shared.Settings.Libraries;
    using static Shared.Settings.Libraries.Enumerables;
    using Shared.Settings.Panels;
    using Shared.Settings.Styles;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Xamarin.Forms;

    using Image = Shared.Classes.Optimizer.Image;

    #endregion

    /// <summary>
    /// Page with a premise filter at the top and a barcode-result panel below it, with a floating
    /// scan image over that panel.
    /// </summary>
    public class WasteLabel : ContentPage
    {

        #region[declaration]

        /// <summary>
        /// Layout containers kept as fields so the constructor can nest them into each other; only
        /// the entries, labels and btnScan are read after construction.
        /// </summary>
        StackLayout premiseIDLayout;
        StackLayout premiseNameLayout;
        StackLayout filterLayout;
        StackLayout allLayout;
        StackLayout barcodeResultLayout;
        StackLayout wasteCodeLayout;
        StackLayout wasteTypeLayout;
        StackLayout btnSearch;
        StackLayout btnLayout;
        AbsoluteLayout peakLayout;
        /// <summary>
        /// Premise entries: typed by the user, filled from a "WasteLabel" message, or (ID only)
        /// filled by a scanned barcode with no '-' or '|'.
        /// </summary>
        cxEntry txtPremiseID;
        cxEntry txtPremiseName;
        /// <summary>
        /// Waste code and type labels start as " - ", and code that decides whether a label has
        /// been scanned compares against that exact text.
        /// </summary>
        cxLabel lblWasteCode;
        cxLabel lblWasteType;
        Xamarin.Forms.Image btnScan;

        /// <summary>
        /// Filled in OnAppearing from the cached access credential and passed by StartScan to
        /// GetNotification; they stay empty until OnAppearing has finished its await.
        /// </summary>
        string signature = "";
        string appkey = "";

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the whole visual tree and attaches the gesture handlers; any exception here is
        /// sent to Insights, which can leave the page partly built.
        /// </summary>
        public WasteLabel()
        {
           
            try
            {
                #region Form
                Title = "Waste Label";
                #region components              
                // Absolute layout so the scan image can sit on top of the result panel instead of
                // being stacked below it.
                peakLayout = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(0, 0, 0, 0)
                };
                // A plain image used as the scan button; it only reacts through the tap recognizer
                // added further down.
                btnScan = new Xamarin.Forms.Image
                {
                    HeightRequest = 60,
                    WidthRequest = 60,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Source = Image.FromFile("ic_ScanLabel")
                };

                // Search and scan both compare this Text with "", so an empty string (not null)
                // means no premise ID.
                txtPremiseID = new cxEntry
                {
                    Keyboard = Keyboard.Text,
                    Placeholder = "No Premise ID Selected",
                    TextColor = Color.Black,
                    Text = "",
                    PlaceholderTextColor = Color.Black,
                    Alignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Sizes.Font.Base,
                    BackgroundColor = Color.White,
                    PlaceholderColor = Color.White,
                    FontFamily = Fonts.BaseLight,
                };

                premiseIDLayout = new StackLayout()
                {
                    Padding = new Thickness(0, 5, 0, 5),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White
                };
                premiseIDLayout.Children.Add(txtPremiseID);
                premiseIDLayout.Children.Add(LayoutLine.borderX(Colors.Background.Accent, 1));

                txtPremiseName = new cxEntry
                {
                    Keyboard = Keyboard.Text,
                    Placeholder = "No Premise Name Selected",
                    TextColor = Color.Black,
                    Text = "",
                    PlaceholderTextColor = Color.Black,
                    Alignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Sizes.Font.Base,
                    BackgroundColor = Color.White,
                    PlaceholderColor = Color.White,
                    FontFamily = Fonts.BaseLight,
                };

                premiseNameLayout = new StackLayout()
                {
                    Padding = new Thickness(0, 5, 0, 5),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White
                };
                premiseNameLayout.Children.Add(txtPremiseName);
                premiseNameLayout.Children.Add(LayoutLine.borderX(Colors.Background.Accent, 1));

                // A StackLayout with a label, used as the search button through the tap recognizer
                // wired further down.
                btnSearch = new StackLayout
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Colors.Background.Dark,
                    Children =
                    {
                        new cxLabel
                        {
                            Text = "Search Premise",
                            FontSize = Sizes.Font.DrawerTitle,
                            FontFamily = Fonts.BaseBoldSemi,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center,
                            TextColor = Color.White,
                        },
                    }
                };

                // Wraps the search button with a fixed 50-unit height so the dark button area has
                // a set size.
                btnLayout = new StackLayout
                {
                    Padding = new Thickness(0, 5, 0, 5),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    HeightRequest = 50,
                    Children = { btnSearch }
                };

                // Top filter block, top to bottom: the scan hint, the two premise entries, then
                // the search button.
                filterLayout = new StackLayout()
                {
                    Padding = new Thickness(0, 5, 0, 5),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            HorizontalOptions = LayoutOptions.End,
                            VerticalOptions = LayoutOptions.End,
                            Spacing = 0,
                            Padding = new Thickness(0,5,10,5),
                            Children =
                            {
                                new Label()
                                {
                                 
                                    FontAttributes = FontAttributes.Italic,
                                    Text = "Press the yellow button to start scan",
                                    FontSize = 12,
                                    FontFamily = Fonts.BaseBoldSemi,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.Start,
                                    TextColor = Color.Gray
                                }
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(10,0,10,0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            BackgroundColor = Color.White,
                            Children =
                            {
                                premiseIDLayout,
                                premiseNameLayout
                            }
                        },
                        btnLayout,
                    }
                };

                // Initial " - " is the not-scanned marker; Reset writes back the same string so
                // later checks see the field as empty again.
                lblWasteCode = new cxLabel()
                {
                    Text = " - ",
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };
                lblWasteType = new cxLabel()
                {
                    Text = " - ",
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                // Horizontal row split into two halves, each ScreenWidth/2 wide: caption on the
                // left, scanned value on the right.
                wasteCodeLayout = new StackLayout
                {
                    Padding = new Thickness(0, 10, 0, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout
                        {
                            Padding = new Thickness(0, 0, 0, 0),
                            Spacing = 0,
                            WidthRequest = MyDevice.ScreenWidth /2,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text = "Waste Code : ",
                                    FontSize = Sizes.Font.DrawerTitle,
                                    FontFamily = Fonts.BaseLight,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    TextColor = Color.Black,
                                }
                            },
                        },
                        new StackLayout
                        {
                            Padding = new Thickness(0, 0, 0, 0),
                            Spacing = 0,
                            WidthRequest = MyDevice.ScreenWidth /2,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Children =
                            {
                                lblWasteCode
                            },
                        }
                    }
                };

                // Same two-half row as the waste code row, for the waste type.
                wasteTypeLayout = new StackLayout
                {
                    Padding = new Thickness(0, 10, 0, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout
                        {
                            Padding = new Thickness(0, 0, 0, 0),
                            Spacing = 0,
                            WidthRequest = MyDevice.ScreenWidth /2,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text = "Waste Type : ",
                                    FontSize = Sizes.Font.DrawerTitle,
                                    FontFamily = Fonts.BaseLight,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    TextColor = Color.Black,
                                }
                            },
                        },
                        new StackLayout
                        {
                            Padding = new Thickness(0, 0, 0, 0),
                            Spacing = 0,
                            WidthRequest = MyDevice.ScreenWidth /2,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Children =
                            {
                                lblWasteType
                            }
                        }
                    }
                };


                // Result panel holding the code row, a divider line and the type row.
                barcodeResultLayout = new StackLayout()
                {
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        wasteCodeLayout,
                        LayoutLine.borderX(Colors.Background.Accent, 1),
                        wasteTypeLayout
                    }
                };

                // With all flags proportional, bounds (0, 0, 1, 1) make the panel cover the whole
                // peakLayout.
                AbsoluteLayout.SetLayoutFlags(barcodeResultLayout, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(barcodeResultLayout, new Rectangle(0.0, 0.0, 1, 1));

                // Only the position is proportional: 0.95, 0.95 puts the image near the
                // bottom-right corner, and AutoSize keeps its requested 60x60.
                AbsoluteLayout.SetLayoutFlags(btnScan, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(btnScan, new Rectangle(0.95, 0.95, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                // Children added later are drawn on top, so btnScan must be added after the panel
                // to stay visible and tappable.
                peakLayout.Children.Add(barcodeResultLayout);
                peakLayout.Children.Add(btnScan);

                allLayout = new StackLayout
                {
                    Padding = new Thickness(0, 10, 0, 0),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        new StackLayout
                        {
                            Padding = new Thickness(10, 5, 0, 5),
                            Spacing = 0,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Colors.Background.Accent,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text = "Barcode Result",
                                    FontSize = Sizes.Font.DrawerTitle,
                                    FontFamily = Fonts.BaseBoldSemi,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    TextColor = Color.White,
                                }
                            },
                        },
                        peakLayout
                    }
                };

                // Page content: the filter block on top, the barcode result section filling the
                // rest.
                Content = new StackLayout
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        filterLayout,
                        allLayout
                    }
                };
                #endregion

                #region toolbar

                // Reset clears both premise entries and puts the " - " markers back, so a later
                // scan needs a new waste code and type before a notification lookup runs.
                ToolbarItem reset = Toolbar.Primary("Reset",  "ic_recycle_bin.png", new Command(() =>
               {
                   txtPremiseID.Text = "";
                   txtPremiseName.Text = "";
                   lblWasteCode.Text = " - ";
                   lblWasteType.Text = " - ";
               }));
                ToolbarItems.Add(reset);
                #endregion

                #region Search Button
                // Each search tap collects the access credential again and stores it on the shared
                // App object before searching. ListPremiseByBizregID is async void and is not
                // awaited, so its errors are handled inside it.
                var btnSearchTap = new TapGestureRecognizer();
                btnSearchTap.Tapped += async (s, e) =>
                {
                    AppShared1.App.cachedAccessCredential = await LocalCache.AccessCredential.Collect();
                    ListPremiseByBizregID(AppShared1.App.cachedAccessCredential.Signature, AppShared1.App.cachedAccessCredential.AppKey, txtPremiseID.Text, txtPremiseName.Text);
                };
                btnSearch.GestureRecognizers.Add(btnSearchTap);
                #endregion

                #region Scan Button
                // Logs the scan action with a one-item list holding an empty string, then starts
                // the scan loop.
                var btnScanTap = new TapGestureRecognizer();
                btnScanTap.Tapped += (s, e) =>
                {
                    List<string> value = new List<string>();
                    value.Add("");
                    Logs.Save("scan waste label", value);
                    StartScan();
                };
                btnScan.GestureRecognizers.Add(btnScanTap);
                #endregion

                #endregion

            }

            catch (Exception ex)
            {
                Insights.Send("Layout",ex);
            }
        }
        #endregion

        #region override method

        /// <summary>
        /// Runs each time the page appears. It refreshes the credential fields and subscribes to
        /// "WasteLabel" messages carrying a ParamPasser. Unsubscribing first stops repeated
        /// appearances from stacking duplicate handlers.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                AppShared1.App.cachedAccessCredential = await LocalCache.AccessCredential.Collect();
                this.signature = AppShared1.App.cachedAccessCredential.Signature;
                this.appkey = AppShared1.App.cachedAccessCredential.AppKey;

                MessagingCenter.Unsubscribe<ParamPasser>(this, "WasteLabel");
                MessagingCenter.Subscribe<ParamPasser>(this, "WasteLabel", (param) =>
                {
                    // A non-null parameter is read as "id|name", e.g. "P001|Main Store" gives ID
                    // "P001" and name "Main Store"; a null parameter clears both entries.
                    if (param.stringParameter != null)
                    {
                        var dataArray = param.stringParameter.Split('|');
                        txtPremiseID.Text = dataArray[0];
                        txtPremiseName.Text = dataArray[1];
                    }
                    else
                    {
                        txtPremiseID.Text = "";
                        txtPremiseName.Text = "";
                    }
                });
            }
            catch (Exception e)
            {
                Insights.Send("OnAppearing", e);
            }
        }

        /// <summary>
        /// Returning true consumes the back press, so the page is never popped by it; PromptQuit
        /// shows the quit prompt.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {  
            PromptQuit(); 
            return true;
        }

        /// <summary>
        /// Asks whether to quit the app. Only on Android does a "Yes" close the app through the
        /// IGadget dependency; elsewhere the answer has no effect.
        /// </summary>
        private async void PromptQuit()
        {
            try
            {
                var result = await Shared.Settings.Panels.Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No"); 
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

        #endregion

        /// <summary>
        /// Searches premises by ID and/or name using the given credentials. An empty search shows
        /// the search prompt instead. Results go to PremiseSearchResult; an empty or null result
        /// shows the no-data alert, and an exception is logged, hides the loading panel and shows
        /// the request-failed alert.
        /// </summary>
        async void ListPremiseByBizregID(string signature, string appkey, string premiseID, string premiseName)
        {
            try
            {
                // At least one of the two fields must be non-empty; the name alone is enough to
                // search.
                if (premiseID != "" || premiseName != "")
                {
                    LoadingPanel.Show(true);

                    var container_companyArray = await AppAgent.ListPremiseByBizregID(signature, appkey, premiseID, premiseName);

                    // The loading panel is hidden before the result is inspected, so both the
                    // navigation and the no-data path start with it closed.
                    LoadingPanel.Show(false);

                    if (container_companyArray != null && container_companyArray.Length > 0)
                    {
                        // MoreLinq DistinctBy keeps the first record for each ID. The results page
                        // gets both the full array and this de-duplicated sequence, tagged with
                        // Types.WasteLabel.
                        var data = container_companyArray.DistinctBy(x => x.ID);
                        await Navigation.PushAsync(new PremiseSearchResult("Premise", container_companyArray, data, Types.WasteLabel),true);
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
                Insights.Send("premiseSearch", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Scans one barcode and sorts it by content. Results containing '-' are waste labels,
        /// results containing '|' are rejected with a retry prompt, and anything else is a premise
        /// ID. The loop only repeats when the user picks Retry; every other outcome breaks out. The
        /// loading panel is shown at the start of each attempt and then hidden on the exit path or
        /// by GetNotification.
        /// </summary>
        async void StartScan()
        {
            try
            {
                while (true)
                {
                    LoadingPanel.Show(true);
                    var result = await DependencyService.Get<IBarcode>().Scan();

                    // The '-' check comes first, so a result holding both '-' and '|' is handled
                    // as a waste label.
                    if (result != null && !string.IsNullOrEmpty(result))
                    {
                        // This three-slot array is replaced by the result of Split below; only the
                        // split parts are used.
                        string[] resultArr = new string[3];

                        if (result.Contains("-"))
                        {
                            resultArr = result.Split('-');

                            // Exactly two parts are needed: "A12-B3" sets code "A12" and type
                            // "B3", while "A-B-C" splits into three parts and shows the
                            // invalid-barcode alert.
                            if (resultArr.Length == 2)
                            {
                                lblWasteCode.Text = resultArr[0];
                                lblWasteType.Text = resultArr[1];
                                // The notification lookup runs only when a premise ID is already
                                // present; otherwise the scanned code and type stay on screen for
                                // a later premise scan or search. GetNotification is not awaited
                                // and hides the loading panel itself.
                                if (txtPremiseID.Text != "" && lblWasteCode.Text != " - " && lblWasteType.Text != " - ")
                                {
                                    GetNotification(signature, appkey, txtPremiseID.Text, txtPremiseName.Text, lblWasteCode.Text, lblWasteType.Text);
                                }
                                else
                                {
                                    LoadingPanel.Show(false);
                                }
                            }
                            else
                            {
                                LoadingPanel.Show(false);
                                Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "OK");
                            }
                        }
                        else if (result.Contains("|"))
                        {
                            // A result with '|' but no '-' is rejected; Retry scans again, Cancel
                            // hides the loading panel and stops.
                            var scanAgain = await Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "Retry", "Cancel");
                            if (scanAgain)
                            {
                                continue;
                            }
                            else
                            {
                                LoadingPanel.Show(false);
                                break;
                            }
                        }
                        else
                        {
                            // Any other non-empty text becomes the premise ID. The premise name
                            // entry is left unchanged.
                            txtPremiseID.Text = result;

                            // If a waste label was scanned earlier, its code and type are reused
                            // here, so scanning the label and the premise in either order reaches
                            // GetNotification.
                            if (txtPremiseID.Text != "" && lblWasteCode.Text != " - " && lblWasteType.Text != " - ")
                            {
                                GetNotification(signature, appkey, txtPremiseID.Text, txtPremiseName.Text, lblWasteCode.Text, lblWasteType.Text);
                            }
                            else
                            {
                                LoadingPanel.Show(false);
                            }
                        }
                        // Every non-empty result that was not sent to retry ends the loop after
                        // one pass.
                        break;
                    }
                    else
                    {
                        // A null or empty scan result (the Scan result is treated as cancelled or
                        // unread) gives the same Retry/Cancel choice as a '|' result.
                        var scanAgain = await Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "Retry", "Cancel");
                        if (scanAgain)
                        {
                            continue;
                        }
                        else
                        {
                            LoadingPanel.Show(false);
                            break;
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Insights.Send("StartScan", ex);
            }
        }

        /// <summary>
        /// Looks up notifications for the premise and the scanned waste code and type. It expects
        /// the loading panel to be open already (StartScan shows it) and hides it once the call
        /// returns or fails. A non-empty result opens NotificationResult; an empty or null result
        /// shows the no-data alert.
        /// </summary>
        async void GetNotification(string signature, string appKey, string premiseid, string premisename, string itemcode, string itemtype)
        {
            try
            {
                var containerCompanyArray = await AppAgent.GetNotification(signature, appKey, premiseid, premisename, itemcode, itemtype);

                LoadingPanel.Show(false);

                if (containerCompanyArray != null && containerCompanyArray.Length > 0)
                {
                    await Navigation.PushAsync(new NotificationResult("Notification Result", containerCompanyArray), true);
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }

            }
            catch (Exception ex)
            {
                // On failure the error is logged, the loading panel is hidden and the
                // request-failed alert is shown; the page state is left as it was.
                Insights.Send("GetNotification", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }
    }
}
