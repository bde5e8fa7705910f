/*
 * Shows one inventory transaction from strings passed to the constructor, then fetches a summary
 * for the same premise, waste code and period. The constructor stores the signature, app key,
 * premise, item code and both dates in fields, builds the header and the transaction group, and
 * leaves an empty summary group under them. The first OnAppearing sets a flag and starts
 * GetSummary, which shows the loading panel and calls AppAgent.ListSummaryCustom with those stored
 * values. It then either fills the summary group through ShowSummary or shows the no-data alert.
 * Failures are sent to Insights instead of being thrown.
 */
using System;
using Xamarin.Forms;
using Styles = Shared.Settings.Styles;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Settings.Libraries;
using Shared.Settings.Panels;

namespace Shared.Modules.Pages.Inventory
{
    /// <summary>
    /// One inventory transaction as the result list gave it, and under it the summary of the same
    /// waste code at the premise over the searched period, which the server is asked for when the
    /// page first appears.
    /// </summary>
    public class InventorySearchDetail : ContentPage
    {
        #region VARS
        /// <summary>
        /// Kept because the server request happens in OnAppearing, after the constructor has
        /// returned, and needs these same values.
        /// </summary>
        private string contSignature;
        private string contAppKey;
        private string contPremiseID;
        private string contItemCode;
        private string contStartDate;
        private string contEndDate;
        /// <summary>
        /// Set before the request starts, so later appearances, such as coming back from another
        /// page, never ask again, even when the first request failed.
        /// </summary>
        private bool summaryRequested;
        #endregion

        #region LAYOUT
        private StackLayout headerLayout;
        private StackLayout transactionLayout;
        /// <summary>
        /// Empty until ShowSummary fills it; kept as a field so rows can be added after the page is
        /// shown.
        /// </summary>
        private StackLayout summaryLayout;
        #endregion

        /// <summary>
        /// Every value arrives as text and is shown as given, with blanks shown as " - "; startDate
        /// and endDate are both displayed and reused as the summary's period.
        /// </summary>
        public InventorySearchDetail(string signature, string appKey, string companyName, string premiseID, string transType,
                            string itemCode, string itemName, string openingQty, string qty, string closingQty, string totBalance,
                            string startDate, string endDate)
        {
            try
            {
                contSignature = signature;
                contAppKey = appKey;
                contPremiseID = premiseID;
                contItemCode = itemCode;
                contStartDate = startDate;
                contEndDate = endDate;

                Title = "Inventory Detail";

                // The item code heads the page; a blank code shows " - ".
                headerLayout = DetailLayout.Header(itemCode, "Waste Code");

                transactionLayout = new StackLayout()
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White,
                    Children = {
                        DetailLayout.Section("Transaction"),
                        DetailLayout.Row("Company : ", companyName),
                        DetailLayout.Line(),
                        DetailLayout.Row("Premise ID : ", premiseID),
                        DetailLayout.Line(),
                        DetailLayout.Row("Waste Name : ", itemName),
                        DetailLayout.Line(),
                        DetailLayout.Row("Transaction Type : ", transType),
                        DetailLayout.Line(),
                        DetailLayout.Row("Opening Qty : ", openingQty),
                        DetailLayout.Line(),
                        DetailLayout.Row("Qty : ", qty),
                        DetailLayout.Line(),
                        DetailLayout.Row("Closing Qty : ", closingQty),
                        DetailLayout.Line(),
                        DetailLayout.Row("Total Balance : ", totBalance),
                        DetailLayout.Line(),
                        DetailLayout.Row("Start Date : ", startDate),
                        DetailLayout.Line(),
                        DetailLayout.Row("End Date : ", endDate)
                    }
                };

                // Starts empty, so the transaction appears at once and the summary is added below
                // it later.
                summaryLayout = new StackLayout()
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Color.White
                };

                // The header stays fixed; the transaction and summary groups scroll under it, in
                // that order.
                Content = DetailLayout.Content(headerLayout, transactionLayout, summaryLayout);
            }
            catch (Exception ex)
            {
                Insights.Send("Layout", ex);
            }
        }

        #region SUMMARY
        /// <summary>
        /// async void, so OnAppearing cannot await it or catch its errors, and everything is caught
        /// here; it runs at once up to the await and finishes when the server answers.
        /// </summary>
        private async void GetSummary()
        {
            try
            {
                LoadingPanel.Show(true);
                var summary = await AppAgent.ListSummaryCustom(contSignature, contAppKey, contPremiseID, contItemCode, contStartDate, contEndDate);
                // Hidden before branching, so neither the summary nor the alert appears under the
                // loading panel; on an exception the catch hides it instead.
                LoadingPanel.Show(false);

                // A null answer and an empty array both count as no data: the alert is shown and
                // the summary group stays empty, without even its Summary band.
                if (summary != null && summary.Length != 0)
                {
                    ShowSummary(summary);
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                LoadingPanel.Show(false);
                Insights.Send("GetSummary", ex);
            }
        }

        /// <summary>
        /// Clears first, so a second call replaces the summary rather than adding to it; the
        /// Summary band then heads one block per returned row.
        /// </summary>
        private void ShowSummary(Container_Transaction[] summary)
        {
            summaryLayout.Children.Clear();
            summaryLayout.Children.Add(DetailLayout.Section("Summary"));

            foreach (Container_Transaction row in summary)
            {
                // The code alone when the name is blank, otherwise code and name joined by " - ":
                // code "A" with name "B" gives "A - B", and with name "" just "A".
                string waste = string.IsNullOrWhiteSpace(row.ItemName) ? row.ItemCode : row.ItemCode + " - " + row.ItemName;

                summaryLayout.Children.Add(DetailLayout.Row("Waste : ", waste));
                summaryLayout.Children.Add(DetailLayout.Line());
                summaryLayout.Children.Add(DetailLayout.Row("Opening Qty : ", row.OpeningQty));
                summaryLayout.Children.Add(DetailLayout.Line());
                summaryLayout.Children.Add(DetailLayout.Row("Qty : ", row.Qty));
                summaryLayout.Children.Add(DetailLayout.Line());
                summaryLayout.Children.Add(DetailLayout.Row("Closing Qty : ", row.ClosingQty));
                summaryLayout.Children.Add(DetailLayout.Line());
                summaryLayout.Children.Add(DetailLayout.Row("Total Balance : ", row.TotBalance));
                // A dark gray rule of 3 ends each row's block, the last one included, where the
                // lines inside a block are the thin accent Line.
                summaryLayout.Children.Add(Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.DarkGray, 3));
            }
        }
        #endregion

        #region INTERNAL METHODS
        /// <summary>
        /// Runs on every appearance, but only the first starts GetSummary; GetSummary hands control
        /// back here once it reaches its await, so the page is not held up waiting for the server.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                if (!summaryRequested)
                {
                    summaryRequested = true;
                    GetSummary();
                }
            }
            catch (Exception ex)
            {
                Insights.Send("OnAppearing", ex);
            }
        }
        #endregion
    }
}
