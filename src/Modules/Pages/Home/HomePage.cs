/*
 * Builds the premise search screen and runs both its searches and its offline-data refresh. The
 * constructor lays out the inputs, a Search button, the toolbar items and a progress popup. A tap
 * on Search reloads the cached access credential. Depending on Connectivity.isConnected, it then
 * either queries the server through AppAgent.SearchPremise or filters the local database, and
 * opens PremiseSearchResult with the full list plus a copy holding one entry per ID. The update
 * path, started from the toolbar or from the OnAppearing prompt, runs PromptUpdate, then
 * UpdateDBOffline, then syncOfflineDB, which rewrites the returned premise rows locally behind the
 * shared DownloadProgress popup and then stores the sync time.
 */
using MoreLinq;
using Shared.Classes.Cache;
using Shared.Classes.Components;
using Shared.Classes.Components.ActivityLog;
using Shared.Classes.Components.Toolbar;
using Shared.Classes.Connection;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Modules.Objects;
using Shared.Modules.Pages.Premise;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Settings.Libraries;
using Shared.Settings.Panels;
using Styles = Shared.Settings.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Modules.Pages.Home
{
    /// <summary>
    /// Page that hosts the search inputs. Its toolbar and appearing logic also trigger the offline
    /// database update.
    /// </summary>
    public class HomePage : ContentPage
    {
        StackLayout btnSearch;
        cxEntry txtPremiseID;
        cxEntry txtPremiseName;
        Image imgBG;
        Image imgLogo;
        /// <summary>
        /// Outer layout that can overlay roundPopup on top of the page body; syncOfflineDB shows
        /// and dismisses the popup through it.
        /// </summary>
        cxPopupLayout PopUpBase;
        /// <summary>
        /// Rounded popup built once in the constructor from dp's view and reused for every sync
        /// run.
        /// </summary>
        RelativeLayout roundPopup;
        /// <summary>
        /// Progress view whose title, counters and bar are rewritten by syncOfflineDB while records
        /// are stored.
        /// </summary>
        DownloadProgress dp;
        /// <summary>
        /// Holds the rows from the most recent offline search after they are filtered by state.
        /// </summary>
        List<ConnSQL.Table.PREMISE> contPremiseOffline = new List<ConnSQL.Table.PREMISE>();
        System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Builds the whole view tree, toolbar and tap handler. Any exception here is reported as
        /// "Layout" and leaves the page partly built.
        /// </summary>
        public HomePage()
        {
            try
            {
                // Created first because its Download view is wrapped into roundPopup further down.
                dp = new DownloadProgress();

                this.Title = "Premise Search";
                AbsoluteLayout layoutBase = new AbsoluteLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent
                };

                // Background image; it is later sized to fill the whole base layout.
                imgBG = new Image()
                {
                    Source = Classes.Optimizer.Image.FromFile("bg"),
                    Aspect = Aspect.AspectFill
                };
                imgLogo = new Image()
                {
                    Source = Classes.Optimizer.Image.FromFile("ic_launcher"),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100,
                    WidthRequest = 150
                };
                AbsoluteLayout layoutPremiseID = new AbsoluteLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                BoxView boxPremID = new BoxView()
                {
                    Color = Color.FromHex("7fffffff"),
                    HeightRequest = 70,
                    WidthRequest = 200,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Styles.Colors.Background.GrayLight,
                };
                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order,
                // so the entry is 175 wide on iOS and 250 on Android.
                txtPremiseID = new cxEntry()
                {
                    Placeholder = "Premise ID",
                    TextColor = Color.Gray,
                    WidthRequest = Device.OnPlatform<int>(175, 250, 0),
                    FontFamily = Styles.Fonts.BaseLight,
                    PlaceholderTextColor = Styles.Colors.Background.DarkGray,
                    BackgroundColor = Styles.Colors.Background.GrayLight,
                    FontSize = Styles.Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };
                AbsoluteLayout.SetLayoutFlags(boxPremID, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(boxPremID, new Rectangle(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                AbsoluteLayout.SetLayoutFlags(txtPremiseID, AbsoluteLayoutFlags.PositionProportional);
                // Proportional position 0.5, 0.5 centres the entry over the box drawn behind it.
                AbsoluteLayout.SetLayoutBounds(txtPremiseID, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                layoutPremiseID.Children.Add(boxPremID);
                layoutPremiseID.Children.Add(txtPremiseID);

                StackLayout stBodyPremise = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };
                stBodyPremise.Children.Add(layoutPremiseID);
                AbsoluteLayout layoutPremiseName = new AbsoluteLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };
                BoxView boxPremName = new BoxView()
                {
                    Color = Color.FromHex("7fffffff"),
                    HeightRequest = 70,
                    WidthRequest = 200,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                txtPremiseName = new cxEntry()
                {
                    Placeholder = "Premise Name",
                    TextColor = Color.Gray,
                    WidthRequest = Device.OnPlatform<int>(175, 250, 0),
                    FontFamily = Styles.Fonts.BaseLight,
                    PlaceholderTextColor = Styles.Colors.Background.DarkGray,
                    BackgroundColor = Styles.Colors.Background.GrayLight,
                    FontSize = Styles.Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };
                AbsoluteLayout.SetLayoutFlags(boxPremName, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(boxPremName, new Rectangle(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                AbsoluteLayout.SetLayoutFlags(txtPremiseName, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(txtPremiseName, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                layoutPremiseName.Children.Add(boxPremName);
                layoutPremiseName.Children.Add(txtPremiseName);
                StackLayout stBodyName = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children = { layoutPremiseName }
                };

                cxLabel lblSearch = new cxLabel()
                {
                    Text = "Search",
                    TextColor = Color.White,
                    FontSize = 20,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                // A StackLayout used as a button; the tap is handled by the gesture recogniser
                // attached at the end of the constructor.
                btnSearch = new StackLayout()
                {
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = Styles.Colors.Background.Dark,
                    Padding = new Thickness(0, 5, 0, 5),
                    Children = { lblSearch },
                };
                // Only the name input block is placed in the query area shown on screen.
                StackLayout stQuery = new StackLayout()
                {
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { stBodyName, }

                };
                StackLayout stBottom = new StackLayout()
                {
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    Children = { btnSearch }
                };
                // Flags All with bounds 0,0,1,1 make the background cover the full base layout.
                AbsoluteLayout.SetLayoutFlags(imgBG, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(imgBG, new Rectangle(0f, 0f, 1, 1));

                AbsoluteLayout.SetLayoutFlags(imgLogo, AbsoluteLayoutFlags.PositionProportional);
                // Logo is centred horizontally at one tenth of the height; the query block below
                // is centred at 0.5, 0.5.
                AbsoluteLayout.SetLayoutBounds(imgLogo, new Rectangle(.5f, .1f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                AbsoluteLayout.SetLayoutFlags(stQuery, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(stQuery, new Rectangle(.5f, .5f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                AbsoluteLayout.SetLayoutFlags(stBottom, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(stBottom, new Rectangle(0.5f, 1f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                layoutBase.Children.Add(imgBG);
                layoutBase.Children.Add(imgLogo);
                layoutBase.Children.Add(stQuery);

                // Stacks the image area above the bottom Search bar, so the bar stays at the foot
                // of the page.
                StackLayout stBody = new StackLayout()
                {
                    BackgroundColor = Styles.Colors.Background.Dark,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { layoutBase, stBottom }
                };
                //CONTENT
                PopUpBase = new cxPopupLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Content = new StackLayout
                    {
                        Children =
                    {
                        stBody,
                    }
                    }
                };
                // The progress view is wrapped once into a 275 by 100 rounded white frame.
                // syncOfflineDB shows this same instance each time and only updates dp's fields.
                StackLayout popOut = dp.Download();
                roundPopup = cxRoundLayout.Inflate(popOut, 275, 100, 30, 1, Color.White, Color.White);
                Content = new StackLayout
                {
                    BackgroundColor = Styles.Colors.Background.Dark,
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        PopUpBase
                    }
                };
                //TOOLBAR
                ToolbarItem tbiReset = Toolbar.Primary("Reset", "ic_recycle_bin.png", new Command(() => { txtPremiseID.Text = ""; txtPremiseName.Text = ""; }));
                // Runs the update only when online; otherwise it just shows the no-connection
                // alert.
                ToolbarItem tbiUpdate = Toolbar.Primary("Check For Update", "ic_update.png", new Command(() =>
                {
                    if (Connectivity.isConnected)
                    {
                        PromptUpdate();
                    }
                    else
                    {
                        Alert.Display(Strings.NoConnectionMessage, Strings.NoConnectionTitle);
                    }
                }));
                // Reset empties both inputs, which is the same state OnAppearing sets.
                ToolbarItems.Add(tbiReset);
                ToolbarItems.Add(tbiUpdate);
                //BUTTON
                var GesSearch = new TapGestureRecognizer();
                GesSearch.NumberOfTapsRequired = 1;
                // Handler is async so the credential lookup can be awaited. Errors are reported as
                // "Search" rather than shown to the user.
                GesSearch.Tapped += async (s, e) =>
                {
                    try
                    {
                        // Both raw input values are logged together with the route taken, online
                        // or offline.
                        List<string> logsList = new List<string>();
                        logsList.Add(txtPremiseID.Text);
                        logsList.Add(txtPremiseName.Text);
                        // Refreshes the shared credential before each search, because the
                        // signature, app key and state fields are read from it right after.
                        AppShared1.App.cachedAccessCredential = await cxCache.AccessCredential.Collect();
                        if (Connectivity.isConnected)
                        {
                            Logs.Save("search premise online :", logsList);
                            // The online search gets the credential's signature and app key;
                            // premiseSearch itself decides which state code is sent.
                            premiseSearch(AppShared1.App.cachedAccessCredential.Signature, AppShared1.App.cachedAccessCredential.AppKey, txtPremiseID.Text, txtPremiseName.Text, AppShared1.App.cachedAccessCredential.StateCode);
                        }
                        else
                        {
                            Logs.Save("search premise offline :", logsList);
                            // The offline search filters by state description rather than state
                            // code, since that is what the local State column is compared to.
                            premiseSearchOffline(txtPremiseID.Text, txtPremiseName.Text, AppShared1.App.cachedAccessCredential.StateDesc.ToUpper());
                        }
                    }
                    catch (Exception ex)
                    {
                        Insights.Send("Search", ex);
                    }
                };
                btnSearch.GestureRecognizers.Add(GesSearch);
            }
            catch (Exception e)
            {
                Insights.Send("Layout", e);
            }
        }

        /// <summary>
        /// Reloads the credential, then starts UpdateDBOffline with the signature, app key, state
        /// code and last login time. Errors are reported only to Insights.
        /// </summary>
        async void PromptUpdate()
        {
            try
            {
                AppShared1.App.cachedAccessCredential = await cxCache.AccessCredential.Collect();
                UpdateDBOffline(AppShared1.App.cachedAccessCredential.Signature, AppShared1.App.cachedAccessCredential.AppKey, AppShared1.App.cachedAccessCredential.StateCode, AppShared1.App.cachedAccessCredential.LastLogin);
            }
            catch (Exception e)
            {
                Insights.Send("PromptUpdate", e);
            }
        }


        /// <summary>
        /// Asks the server for premise records to refresh, using the last login value. If any come
        /// back, hands them to syncOfflineDB. The loading panel covers only the server call,
        /// because syncOfflineDB shows its own progress popup.
        /// </summary>
        async void UpdateDBOffline(string signature, string appkey, string state, string lastlogin)
        {
            try
            {
                LoadingPanel.Show(true);
                var contCompany = await AppAgent.UpdateDBOffline(signature, appkey, state, lastlogin);
                LoadingPanel.Show(false);
                // Both a null and an empty result lead to the "no records" branch.
                if (contCompany != null && contCompany.Count() > 0)
                {
                    await syncOfflineDB(contCompany);
                }
                else
                {
                    // Even with nothing to download, the current time is stored as the user's last
                    // sync. OfflineRecords.CheckLastSync in OnAppearing is the check that reads
                    // this value back.
                    DateTime lastsync = DateTime.Now;
                    AppShared1.App.Database.InsertLastSync(AppShared1.App.cachedAccessCredential.Username, lastsync);
                    Alert.Display("No records to update.", "Records Update");
                }
            }
            catch (Exception e)
            {
                // On failure the loading panel is hidden again before the request-failed alert, so
                // the page is not left blocked.
                Insights.Send("SyncOfflineDB", e);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }
        /// <summary>
        /// Online search. It needs at least one of ID or name to be non-empty, queries the server,
        /// and opens the result page or a no-data alert.
        /// </summary>
        async void premiseSearch(string signature, string appkey, string premiseID, string premiseName, string state)
        {
            try
            {
                // Search runs if either field holds text. For example, ID "" with name "ABC"
                // searches, while both "" only shows the search prompt.
                if (premiseID != "" || premiseName != "")
                {
                    string contState = string.Empty;
                    LoadingPanel.Show(true);
                    // contState stays empty unless the cached user profile has access code "02",
                    // in which case the profile's state code is sent to narrow the search.
                    IUserProfile cachedContent = await cxCache.UserProfile.Collect();
                    {
                        if (cachedContent != null)
                        {
                            if (cachedContent.userProfile.AccessCode == "02")
                            {
                                contState = cachedContent.userProfile.StateCode;
                            }
                        }
                    }
                    // The server call receives contState, so for most users the state sent is an
                    // empty string.
                    var Search = await AppAgent.SearchPremise(signature, appkey, premiseID, premiseName, contState);
                    LoadingPanel.Show(false);
                    if (Search != null && Search.Length > 0)
                    {
                        // MoreLinq DistinctBy keeps the first record for each ID. The result page
                        // receives both the full array and this de-duplicated list.
                        var distinctRecord = Search.DistinctBy(x => x.ID);
                        await Navigation.PushAsync(new PremiseSearchResult("Premise", Search, distinctRecord, Enumerables.Types.Premise));
                    }
                    else
                    {
                        Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle);
                    }
                }
                else
                {
                    Alert.Display(Strings.SearchMessage, Strings.SearchTitle);
                }
            }
            catch (Exception e)
            {
                Insights.Send("premiseSearch", e);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Offline search over the local database. Results are mapped into the same
        /// container_company shape as the server returns, so one result page serves both modes.
        /// </summary>
        async Task premiseSearchOffline(string premiseID, string premiseName, string statedesc)
        {
            try
            {
                if (premiseID != "" || premiseName != "")
                {
                    LoadingPanel.Show(true);
                    // Local matches are kept only where the row's State equals statedesc, ignoring
                    // case, such as "Perak" against "PERAK".
                    contPremiseOffline = AppShared1.App.Database.SearchPremiseOffline(premiseID, premiseName).Where(x => x.State.ToUpper() == statedesc.ToUpper()).ToList();
                    // Keeps the loading panel visible for two seconds before results or the
                    // no-data alert appear.
                    await Task.Delay(2000);
                    if (contPremiseOffline != null && contPremiseOffline.Count > 0)
                    {
                        // Copies each local PREMISE row field by field into a container_company so
                        // it can go into the array that PremiseSearchResult takes.
                        List<container_company> Search = new List<container_company>();
                        foreach (var item in contPremiseOffline)
                        {
                            Search.Add(new container_company()
                            {
                                ID = item.ID,
                                Name = item.Name,
                                Address = item.Address,
                                LicenseNo = item.LicenseNo,
                                TypeOfLicense = item.TypeOfLicense,
                                WasteGroup = item.WasteGroup,
                                TelNo = item.TelNo,
                                FaxNo = item.FaxNo,
                                ExpiredDate = item.ExpiredDate,
                                PostalCode = item.PostalCode,
                                State = item.State
                            });
                        }
                        // With rows whose IDs are 5, 5 and 7, Search keeps all three entries while
                        // distinctRecord holds only 5 and 7.
                        var distinctRecord = Search.DistinctBy(x => x.ID);
                        LoadingPanel.Show(false);
                        await Navigation.PushAsync(new PremiseSearchResult("Premise", Search.ToArray(), distinctRecord, Enumerables.Types.Premise));
                    }
                    else
                    {
                        LoadingPanel.Show(false);
                        Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle);
                    }
                }
                else
                {
                    Alert.Display(Strings.SearchMessage, Strings.SearchTitle);
                }
            }
            catch (Exception e)
            {
                // Errors here go to ErrorLog instead of Insights, and the loading panel is not
                // hidden in this path.
                ErrorLog.Save("premiseSearchOffline", e);
            }
        }

        /// <summary>
        /// Runs each time the page is shown, including on return from the result page, so the
        /// inputs are cleared and the credential reloaded every time.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                txtPremiseID.Text = "";
                txtPremiseName.Text = "";
                AppShared1.App.cachedAccessCredential = await cxCache.AccessCredential.Collect();
                if(AppShared1.App.cachedAccessCredential != null)
                {
                   // When CheckLastSync reports that a sync is due for this user, the user is
                   // asked whether to update now.
                   if(OfflineRecords.CheckLastSync(AppShared1.App.cachedAccessCredential.Username))
                    {
                        bool promptUpdate = await Alert.Display(Strings.AutoUpdatePrompt, "Record Update", "Yes", "No");
                        if (promptUpdate)
                        {
                            bool retry = false;
                            // Loops only while the user keeps choosing Retry. When a connection is
                            // found, the update starts and the method returns at once; choosing
                            // Exit ends the loop without updating.
                            do
                            {
                                if (Connectivity.isConnected)
                                {
                                    PromptUpdate();
                                    return;
                                }
                                else
                                {
                                    retry = await Alert.Display(Strings.NoConnectionMessage, Strings.NoConnectionTitle, "Retry", "Exit");
                                    // In a do-while, continue jumps to the retry condition, so the
                                    // connectivity check repeats only if Retry was chosen.
                                    continue;
                                }
                            }
                            while (retry == true);
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                Insights.Send("OnAppearing", e);
            }
        }

        /// <summary>
        /// For each returned record, deletes the local premise rows for the batch and inserts every
        /// record again, updating the popup's counter and bar as it goes. It stores the sync time
        /// only when the delete step succeeded.
        /// </summary>
        public async Task syncOfflineDB(container_company[] contCompany)
        {
            try
            {
                string title = "";
                string msg = "";
                int counter = 1;
                // A null or empty array does nothing, not even show the popup, so no alert appears
                // either.
                if (contCompany != null && contCompany.Length > 0)
                {
                    dp.txtTitle.Text = "Updating Record(s)";
                    dp.txtTotalFiles.Text = contCompany.Length.ToString();
                    // The popup is shown before the delete so the user sees progress for the whole
                    // rewrite.
                    PopUpBase.ShowPopup(roundPopup);
                    // Blocks on the delete task's Result. A false result skips every insert and
                    // reports failure.
                    if (AppShared1.App.Database.DeleteFromLocalDB(Enumerables.InsertOfflineDB.Premise, contCompany).Result)
                    {
                        foreach (var contItem in contCompany)
                        {
                            // Every field is converted with ToString before the insert, so any
                            // null field throws and the catch block reports the update as failed.
                            string ID = contItem.ID.ToString();
                            string Name = contItem.Name.ToString();
                            string Address = contItem.Address.ToString();
                            string LicenseNo = contItem.LicenseNo.ToString();
                            string TypeOfLicense = contItem.TypeOfLicense.ToString();
                            string WasteGroup = contItem.WasteGroup.ToString();
                            string TelNo = contItem.TelNo.ToString();
                            string FaxNo = contItem.FaxNo.ToString();
                            string ExpiredDate = contItem.ExpiredDate.ToString();
                            string PostalCode = contItem.PostalCode.ToString();
                            string State = contItem.State.ToString();

                            AppShared1.App.Database.InsertToLocalDB(Enumerables.InsertOfflineDB.Premise, ID, Name, Address, LicenseNo, TypeOfLicense, WasteGroup, TelNo, FaxNo, ExpiredDate, PostalCode, State);
                            dp.txtUpdatingFile.Text = counter.ToString();
                            // Progress is the share of records done. With 4 records, the bar moves
                            // to 0.25 after the first and reaches 1.0 after the fourth.
                            double progress = ((float)counter / (float)contCompany.Length);
                            dp.downloadBar.ProgressTo(progress, 1, Easing.Linear);
                            counter++;
                            // A 50 ms pause per record lets the counter and bar redraw. For
                            // example, 200 records add about ten seconds.
                            await Task.Delay(50);
                        }
                        // The sync time is saved only after all inserts finish, so an exception
                        // partway through leaves the previous last-sync value in place.
                        var lastsync = DateTime.Now;
                        AppShared1.App.Database.InsertLastSync(AppShared1.App.cachedAccessCredential.Username, lastsync);
                        title = "Update Success";
                        msg = "Records successfully updated.";
                    }
                    else
                    {
                        title = "Update Failed";
                        msg = "Records failed to update.";
                    }
                    // The popup is closed, then a 500 ms wait passes before the result alert
                    // opens.
                    PopUpBase.DismissPopup();
                    await Task.Delay(500);
                    Alert.Display(msg, title);
                }
            }
            catch (Exception e)
            {
                // Any failure closes the popup and shows the failed message, whatever step threw.
                ErrorLog.Save("syncOfflineDB", e);
                PopUpBase.DismissPopup();
                Alert.Display("Records failed to update.", "Update Failed");
            }
        }

        /// <summary>
        /// Returning true tells Xamarin.Forms the back press is handled, so the page is never
        /// popped; the user is asked about quitting instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptQuit();
            return true;
        }

        /// <summary>
        /// Asks whether to quit the app. The app is closed through the IGadget dependency only when
        /// the user says yes on Android; on other platforms a yes does nothing.
        /// </summary>
        async void PromptQuit()
        {
            try
            {
                bool promptQuit = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");
                if (promptQuit && Device.OS == TargetPlatform.Android)
                {
                    DependencyService.Get<IGadget>().Close_App();
                }
            }
            catch (Exception e)
            {
                Insights.Send("PromptQuit", e);
            }
        }

    }
}
