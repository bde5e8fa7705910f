/*
 * Shows a list of container transactions for one premise and date range under a three-column
 * header of Date, Waste Code and Qty. The constructor keeps its arguments in fields, builds the
 * header row and a list view bound to the transaction array, and then hooks row selection. Picking
 * a row clears the selection, collects access credentials behind a loading panel, and pushes a
 * detail page built from that row plus the stored premise ID and dates. The back button pops this
 * page through PromptBack. The constructor, selection, navigation and prompt methods send their
 * exceptions to Insights instead of rethrowing them.
 */
using System;
using Styles = Shared.Settings.Styles;
using Xamarin.Forms;
using Shared.Settings.Libraries;
using Shared.Classes.Components;
using Shared.Classes.Components.ListViews;
using Shared.Settings.Controls;
using Shared.Settings.Panels;
using Shared.Services.Logs;
using Shared.Settings.Attributes;
using Shared.Classes.Geolocation;
using Shared.Settings.Enumeration;
using Shared.Modules.APIRequestHelpers;
using Shared.Settings.Core;
using Shared.Modules.CustomViews.Layouts;
using Shared.Modules.DataTemplates.Inventory;

namespace Shared.Modules.Pages.Inventory
{
    public class InventorySearchResult : ContentPage
    {
        #region VARS
        /// <summary>
        /// Constructor arguments are kept so that NavigateTo can pass the premise ID and dates on
        /// to the detail page, and so that a refresh can rebind the same array.
        /// </summary>
        private string contPageTitle;
        private string contPremiseID;
        private string contPremiseName;
        private string contStartDate;
        private string contEndDate;
        /// <summary>
        /// This array is the list's only data source; a refresh binds it again, so no new data is
        /// fetched on this page.
        /// </summary>
        private Container_Transaction[] contTransaction;
        #endregion

        #region BODY
        #region LAYOUT
        #region HEADER
        /// <summary>
        /// Each of the three header cells asks for a third of the screen width, one cell per list
        /// column.
        /// </summary>
        StackLayout transDateLayout;
        StackLayout wasteCodeLayout;
        StackLayout qtyLayout;
        #endregion

        #region DATA
        /// <summary>
        /// The refresh command and the selection handler both go back to this property once it is
        /// assigned.
        /// </summary>
        public ListView InventorySearchResultLV { get; set; }
        StackLayout allLayout;
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// If any step throws, the catch only logs the error, so the page can be left without its
        /// Content.
        /// </summary>
        public InventorySearchResult(string pageTitle, string premiseID, string premiseName, Container_Transaction[] transaction, string startdate, string enddate)
        {
            try
            {
                contPageTitle = pageTitle;
                contPremiseID = premiseID;
                contPremiseName = premiseName;
                contTransaction = transaction;
                contStartDate = startdate;
                contEndDate = enddate;

                Title = contPageTitle;

                #region HEADER
                transDateLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Styles.Pages.MyDevice.ScreenWidth / 3,

                    Children =
					{
						new cxLabel
						{
							Text = "Date",
							TextColor = Color.Black,
							FontFamily = Styles.Fonts.BaseBoldSemi,
							FontSize = Styles.Sizes.Font.DrawerTitle,
                            HorizontalTextAlignment = TextAlignment.Center,
							VerticalTextAlignment = TextAlignment.Center
						}
					}
                };

                wasteCodeLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Styles.Pages.MyDevice.ScreenWidth / 3,

                    Children =
					{
						new cxLabel
						{
							Text = "Waste Code",
							TextColor = Color.Black,
							FontFamily = Styles.Fonts.BaseBoldSemi,
							FontSize = Styles.Sizes.Font.DrawerTitle,
                            HorizontalTextAlignment = TextAlignment.Center,
							VerticalTextAlignment = TextAlignment.Center
						}
					}
                };

                qtyLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Styles.Pages.MyDevice.ScreenWidth / 3,

                    Children =
					{
						new cxLabel
						{
							Text = "Qty",
							TextColor = Color.Black,
							FontFamily = Styles.Fonts.BaseBoldSemi,
							FontSize = Styles.Sizes.Font.DrawerTitle,
                            HorizontalTextAlignment = TextAlignment.Center,
							VerticalTextAlignment = TextAlignment.Center
						}
					}
                };

                // Lays the three header cells side by side on the list header background color.
                allLayout = new StackLayout
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Styles.Colors.Background.HeaderListView,

                    Children =
					{
                        transDateLayout,
                        wasteCodeLayout,
                        qtyLayout
					}
                };
                #endregion

                #region DATA
                #region LISTVIEW SECTION
                // The ListView subclass gets the data template type used to draw each
                // Container_Transaction row.
                InventorySearchResultLV = new Classes.Components.ListViews.InventorySearchResult(typeof(Modules.DataTemplates.Inventory.InventorySearchResult))
                {
                    ItemsSource = contTransaction,
                    IsPullToRefreshEnabled = true,
                    RefreshCommand = new Command(() =>
                    {
                        // The lambda reads the property only when a refresh runs, which is after
                        // the initializer has assigned it.
                        InventorySearchResultLV.ItemsSource = contTransaction;
                        // Clearing IsRefreshing stops the pull-to-refresh spinner; without this
                        // line it would keep spinning.
                        InventorySearchResultLV.IsRefreshing = false;
                    })
                };
                #endregion
                #endregion

                // The header row sits above the list, and both fill the page.
                Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    Children =
                    {
                        allLayout,
                        InventorySearchResultLV
                    }
                };

                #region EVENT HANDLER
                // Forwards to OnSelection; HandleItemSelected does the same if it is used as the
                // handler instead.
                InventorySearchResultLV.ItemSelected += (sender, e) => OnSelection(sender, e);
                #endregion
            }
            catch (Exception e)
            {
                Insights.Send("Layout", e);
            }
        }

        #region LIST TAP
        void OnSelection(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Setting SelectedItem to null below raises ItemSelected again with a null item,
                // and this return keeps that second event from navigating.
                if (e.SelectedItem == null)
                    return;

                // NavigateTo is async void and returns at its first await, so the selection is
                // cleared at once and the same row can be tapped again.
                NavigateTo(e.SelectedItem as Container_Transaction);
                ((ListView)sender).SelectedItem = null;
            }
            catch (Exception exc)
            {
                Insights.Send("OnSelection", exc);
            }
        }

        async void NavigateTo(Container_Transaction transaction)
        {
            try
            {
                // The loading panel covers the wait while the credentials are collected; the
                // result is cached on the app and its signature and app key go to the detail page.
                LoadingPanel.Show(true);
                AppShared1.App.cachedAccessCredential = await Classes.Cache.cxCache.AccessCredential.Collect();
                LoadingPanel.Show(false);

                // Item, quantity and balance values come from the tapped row, while the premise ID
                // and date range come from this page's fields.
                await Navigation.PushAsync(new InventorySearchDetail(AppShared1.App.cachedAccessCredential.Signature, AppShared1.App.cachedAccessCredential.AppKey, transaction.CompanyName, contPremiseID, transaction.TransType, transaction.ItemCode, transaction.ItemName, transaction.OpeningQty, transaction.Qty, transaction.ClosingQty, transaction.TotBalance, contStartDate, contEndDate));
            }
            catch (Exception e)
            {
                Insights.Send("NavigateTo", e);
                // The panel is hidden here as well, because the exception may occur before the
                // call that hides it.
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }
        #endregion

        #region INTERNAL METHODS
        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the default action does not run and
        /// PromptBack pops the page instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptBack();
            return true;
        }
        #endregion

        #region QUESTION METHODS
        /// <summary>
        ///     PromptQuit.
        /// </summary>
        async void PromptQuit()
        {
            try
            {
                // The app closes only when the user answers Yes and the device is Android, through
                // the IGadget dependency service.
                bool promptResult = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");

                if (promptResult && Device.OS == TargetPlatform.Android)
                    DependencyService.Get<Classes.Dependencies.Interfaces.IGadget>().Close_App();
            }
            catch (Exception e)
            {
                Insights.Send("PromptQuit", e);
            }
        }

        async void PromptBack()
        {
            try
            {
                // Pops this page with an animation; a failure is logged and the page stays.
                await Navigation.PopAsync(true);
            }
            catch (Exception e)
            {
                Insights.Send("PromptBack", e);
            }
        }
        #endregion

        #region USERDEFINED METHODS
        /// <summary>
        /// Repeats the refresh command's steps: rebinds the stored array and ends the refreshing
        /// state.
        /// </summary>
        void ReloadItems()
        {
            InventorySearchResultLV.ItemsSource = contTransaction;
            InventorySearchResultLV.IsRefreshing = false;
        }

        /// <summary>
        /// Gives the same result as the lambda wired in the constructor, passing the event straight
        /// to OnSelection.
        /// </summary>
        private void HandleItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            OnSelection(sender, e);
        }
        #endregion
    }
}
