/*
 * Lays out one consignment note from strings passed to the constructor; it calls no server, and
 * nothing changes after construction. The note number heads the page, and a single block under it
 * holds a Consignment section and a Generator section of caption/value rows. Blank values show as
 * " - ". A failure while building is reported under "Layout" and swallowed, so the page may be
 * left without content.
 */
using System;
using Xamarin.Forms;
using Shared.Services.Logs;

namespace Shared.Modules.Pages.WasteDNA
{
    /// <summary>
    /// A consignment note read from a waste DNA barcode: the note itself (generator, transaction,
    /// serial and reference numbers, date, total quantity) and the generator's location and contacts.
    /// </summary>
    public class ConsignmentNote : ContentPage
    {
        private StackLayout headerLayout;
        private StackLayout allLayout;

        public ConsignmentNote(string cnNo, string generatorName, string transType, string serialNo, string refNo, string date,
                            string totalQty, string locationDetail, string address, string state, string country, string pic,
                            string telNo, string faxNo, string mobileNo, string email)
        {
            try
            {
                Title = "Consignment Note";

                // The note number is the large value in the header, with a fixed caption under it.
                headerLayout = DetailLayout.Header(cnNo, "Consignment Note No");

                // One block holds both sections; Total Qty is followed straight by the Generator
                // band with no Line between them, so the band alone marks the break.
                allLayout = new StackLayout()
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Color.White,
                    Children = {
                        DetailLayout.Section("Consignment"),
                        DetailLayout.Row("Generator : ", generatorName),
                        DetailLayout.Line(),
                        DetailLayout.Row("Transaction Type : ", transType),
                        DetailLayout.Line(),
                        DetailLayout.Row("Serial No : ", serialNo),
                        DetailLayout.Line(),
                        DetailLayout.Row("Reference No : ", refNo),
                        DetailLayout.Line(),
                        DetailLayout.Row("Date : ", date),
                        DetailLayout.Line(),
                        DetailLayout.Row("Total Qty : ", totalQty),
                        DetailLayout.Section("Generator"),
                        DetailLayout.Row("Location : ", locationDetail),
                        DetailLayout.Line(),
                        DetailLayout.Row("Address : ", address),
                        DetailLayout.Line(),
                        DetailLayout.Row("State : ", state),
                        DetailLayout.Line(),
                        DetailLayout.Row("Country : ", country),
                        DetailLayout.Line(),
                        DetailLayout.Row("Person In Charge : ", pic),
                        DetailLayout.Line(),
                        DetailLayout.Row("Tel No : ", telNo),
                        DetailLayout.Line(),
                        DetailLayout.Row("Fax No : ", faxNo),
                        DetailLayout.Line(),
                        DetailLayout.Row("Mobile No : ", mobileNo),
                        DetailLayout.Line(),
                        DetailLayout.Row("Email : ", email)
                    }
                };

                // The header stays fixed while the block scrolls.
                Content = DetailLayout.Content(headerLayout, allLayout);
            }
            catch (Exception ex)
            {
                Insights.Send("Layout", ex);
            }
        }
    }
}
