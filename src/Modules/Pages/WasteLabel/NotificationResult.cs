/*
 * A Xamarin.Forms page that lists an array of company records under a three-column header (date,
 * premise ID, premise name) and opens a detail page for the row the user taps. The constructor
 * builds the header row, the list and the page content, then wires the list's selection event.
 * OnSelection passes the tapped record to NavigateTo, which pushes a NotificationDetail page built
 * from that record's fields. Pull-to-refresh only rebinds the array already held in contCompany,
 * so it fetches nothing new. The hardware back button is intercepted and turned into an animated
 * pop. Exceptions in the constructor and in each handler are caught and sent to the Insights log
 * instead of propagating.
 */
using System;
using Xamarin.Forms;
using Shared.Classes.Components;
using Shared.Settings.Styles;

namespace Shared.Modules.Pages.WasteLabel
{
    public class NotificationResult : ContentPage
    {
        #region Fields
        #region Components
        /// <summary>
        /// Created in the constructor; it stays null if the constructor throws before the list is
        /// built.
        /// </summary>
        public ListView NotificationSearchResultLV { get; set; }
        #endregion

        #region Layouts
        private StackLayout premiseNameLayout;
        private StackLayout dateLayout;
        private StackLayout premiseIDLayout;
        /// <summary>
        /// Horizontal header row holding the three column layouts; their order in Children sets the
        /// left-to-right column order.
        /// </summary>
        private StackLayout allLayout;
        #endregion

        #region Containers
        private string contPageTitle;
        /// <summary>
        /// The array shown by the list, kept so the refresh command can bind it again.
        /// </summary>
        private container_company[] contCompany;
        #endregion

        /// <summary>
        /// Holds the formatted date of the most recently selected record; it is written in
        /// NavigateTo.
        /// </summary>
        private string strDate = "";

        #endregion

        #region Constructor
        /// <summary>
        /// pageTitle becomes the page title, and company becomes the list's items source.
        /// </summary>
        public NotificationResult(string pageTitle, container_company[] company)
        {
            // If any step throws, the error is logged under "Layout" and the page keeps only what
            // was set before the failure, possibly with no Content at all.
            try
            {
                contPageTitle = pageTitle;
                contCompany = company;

                Title = contPageTitle;

                #region Layouts
                // Each of the three columns requests a third of the screen width; on a 360-wide
                // screen that is 120 per column.
                dateLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 3),
                    Children = {
                        new cxLabel {
                            Text = "Date",
                            TextColor = Color.Black,
                            FontFamily = Fonts.BaseBoldSemi,
                            FontSize = Sizes.Font.DrawerTitle,
                            HorizontalTextAlignment =   TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center,
                        },
                    }
                };

                premiseIDLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 3),
                    Children = {
                        new cxLabel {
                            // The newline splits the header text over two lines to fit the narrow
                            // column.
                            Text = "Premise \n ID",
                            TextColor = Color.Black,
                            FontFamily = Fonts.BaseBoldSemi,
                            FontSize = Sizes.Font.DrawerTitle,
                            HorizontalTextAlignment =   TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center,
                        },
                    }
                };

                premiseNameLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 3),
                    Children = {
                        new cxLabel {
                            Text = "Premise \n Name",
                            TextColor = Color.Black,
                            FontFamily = Fonts.BaseBoldSemi,
                            FontSize = Sizes.Font.DrawerTitle,
                            HorizontalTextAlignment =   TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Center,
                        },
                    }
                };

                // Padding only adds space above and below the row; the background color marks it
                // as the list header.
                allLayout = new StackLayout
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Colors.Background.HeaderListView,
                    Children = {
                        dateLayout,
                        premiseIDLayout,
                        premiseNameLayout,
                    },
                };

                #endregion

                // A custom ListView that is given the row data template type to render each
                // company.
                NotificationSearchResultLV = new Shared.Classes.Components.ListViews.NotificationSearchResult(typeof(Modules.DataTemplates.Notification.NotificationSearchResult));
                {
                    NotificationSearchResultLV.ItemsSource = contCompany;
                    NotificationSearchResultLV.IsPullToRefreshEnabled = true;
                    // The refresh rebinds the same array and then clears IsRefreshing; without
                    // that reset the refresh indicator would keep spinning.
                    NotificationSearchResultLV.RefreshCommand = new Command(() =>
                    {
                        NotificationSearchResultLV.ItemsSource = contCompany;
                        this.NotificationSearchResultLV.IsRefreshing = false;
                    });
                }

                //-------------------Main Container------------------
                Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children = {
                        allLayout,
                        NotificationSearchResultLV,
                        }
                };
                //-------------------END - Main Container------------------

                //--------------------Events--------------------
                NotificationSearchResultLV.ItemSelected += (sender, e) => OnSelection(sender, e);
                //--------------------END - Events--------------------
            }
            catch (Exception ex)
            {
                // Layout failures are logged, not rethrown, so the page can still be pushed.
                Services.Logs.Insights.Send("Layout", ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The empty override runs nothing on appearing, and the base implementation is not called.
        /// </summary>
        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// Handles ItemSelected for the list: it navigates to the chosen record and then clears the
        /// selection.
        /// </summary>
        private void OnSelection(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                //null item, do not process
                if (e.SelectedItem == null)
                {
                    // Clearing the selection below raises ItemSelected again with a null item;
                    // this early return ends that second call.
                    return;
                }

                //prompt session to navigate
                NavigateTo(e.SelectedItem as container_company);

                //clear selection
                var o = (ListView)sender;
                // Resetting the selection lets the user tap the same row again later to reopen its
                // detail page.
                o.SelectedItem = null;
            }
            catch (Exception ex)
            {
                Services.Logs.Insights.Send("OnSelection", ex);
            }
        }

        /// <summary>
        /// async void, so every exception must be caught here. If the selected item is not a
        /// container_company, the as-cast yields null and reading company.Dates throws, which ends
        /// up in the log.
        /// </summary>
        private async void NavigateTo(container_company company)
        {
            try
            {
                // The loading panel covers only the date conversion; it is hidden again before the
                // push starts.
                Shared.Settings.Panels.LoadingPanel.Show(true);
                // Converts the record's Dates to text via its ToString form and keeps the result
                // in strDate.
                this.strDate = Classes.Optimizer.Converter.DateTimeToString(company.Dates.ToString());
                Shared.Settings.Panels.LoadingPanel.Show(false);

                // Pushes the detail page with animation, passing twelve fields of the record in
                // the order that constructor takes them.
                await Navigation.PushAsync(new Shared.Modules.Pages.WasteLabel.NotificationDetail(company.ID,
                                                                                                        company.Name,
                                                                                                        company.LocID,
                                                                                                        company.ReferenceNo,
                                                                                                        company.Dates,
                                                                                                        company.WasteCode,
                                                                                                        company.WasteType,
                                                                                                        company.WasteName,
                                                                                                        company.WasteComponent,
                                                                                                        company.SourceOfWaste,
                                                                                                        company.Qty,
                                                                                                        company.PackageType), true);
            }
            catch (Exception ex)
            {
                Services.Logs.Insights.Send("NavigateTo", ex);
            }
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the default back behavior does not
        /// run and PromptBack pops the page instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptBack();
            return true;
        }

        /// <summary>
        /// Asks a Yes/No quit question; only a Yes on Android closes the app through the IGadget
        /// dependency, and on other platforms a Yes does nothing.
        /// </summary>
        private async void PromptQuit()
        {
            try
            {
                if (await Settings.Panels.Alert.Display(Settings.Libraries.Strings.promptQuitApp, Settings.Libraries.Strings.promptQuitAppTitle, "Yes", "No"))
                {
                    //vvvvvvvvvv--- START OF ANDROID APPLICATION ACTION BLOCK ---vvvvvvvvvv//
                    if (Xamarin.Forms.Device.OS == TargetPlatform.Android)
                    {
                        // DependencyService.Get resolves the platform implementation registered
                        // for IGadget.
                        Xamarin.Forms.DependencyService.Get<Shared.Classes.Dependencies.Interfaces.IGadget>().Close_App();
                    }
                    //vvvvvvvvvv--- END OF ANDROID APPLICATION ACTION BLOCK ---vvvvvvvvvv//

                }
            }
            catch (Exception ex)
            {
                Services.Logs.Insights.Send("PromptQuit", ex);
            }
        }

        private async void PromptBack()
        {
            try
            {
                // Pops this page with animation; errors from the pop are logged in the catch
                // below.
                await Navigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                Services.Logs.Insights.Send("PromptBack", ex);
            }
        }
        #endregion
    }
}
