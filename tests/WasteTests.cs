/*
 * Drives the Waste DNA and Waste Label pages by scanning generated pictures. Picture draws a
 * barcode for a text into a white PNG in a temporary folder, and NoCode saves a blank one. Each
 * test opens its page on a freshly started, logged-in phone, passes a picture path to a scan step
 * and checks the screen text. The tests cover filled fields and the screens reached from them,
 * alerts for codes of the wrong form or pictures without a code, records the service does not
 * know, and failed calls.
 */
using System.IO;
using SkiaSharp;
using Xunit;
using ZXing;

namespace Tests
{
    public class WasteTests
    {
        /// <summary>
        /// Seven fields split by pipes. The Waste DNA checks find them on screen as date, note
        /// number, a name, waste code, waste name, a premise ID and an address.
        /// </summary>
        const string Consignment = "20261114|CN2611-000123|MUTIARA ELECTRONICS SDN BHD|SW305|SPENT LUBRICATING OIL|199801012345|LOT 12, JALAN PERUSAHAAN 3, SEKSYEN 15, 40200 SHAH ALAM";
        /// <summary>
        /// The alert the pages show for any picture they refuse; the tests append the buttons they
        /// expect after it.
        /// </summary>
        const string InvalidBarcode = "!! Invalid Barcode: The barcode could not be read or is not a valid label.";
        /// <summary>
        /// Created once for the class and shared by all its tests; Save writes every picture here.
        /// </summary>
        static readonly string Pictures = Directory.CreateTempSubdirectory("codes").FullName;

        /// <summary>A picture of the code, as the camera would see it.</summary>
        static string Picture(string text, BarcodeFormat format = BarcodeFormat.QR_CODE)
        {
            // QR codes get a 600 by 600 matrix and other formats 600 by 200. The bitmap is then
            // sized from the matrix, so it matches whatever size the writer returns.
            var matrix = new MultiFormatWriter().encode(text, format, 600, format == BarcodeFormat.QR_CODE ? 600 : 200);
            var bitmap = Blank(matrix.Width, matrix.Height);
            // Only set modules are painted black; the rest keeps the white from Blank, giving dark
            // bars on a light ground.
            for (int y = 0; y < matrix.Height; y++)
                for (int x = 0; x < matrix.Width; x++)
                    if (matrix[x, y]) bitmap.SetPixel(x, y, SKColors.Black);
            return Save(bitmap);
        }

        /// <summary>A picture with no code on it.</summary>
        static string NoCode()
        {
            // A plain white square, so the scan finds no code at all.
            return Save(Blank(400, 400));
        }

        static SKBitmap Blank(int width, int height)
        {
            var bitmap = new SKBitmap(width, height);
            // Filling with white gives the light background that the black modules are drawn on.
            bitmap.Erase(SKColors.White);
            return bitmap;
        }

        static string Save(SKBitmap bitmap)
        {
            // Random names keep pictures apart when one test saves several.
            string file = Path.Combine(Pictures, Path.GetRandomFileName() + ".png");
            // The bitmap is disposed once it is written, so callers hand it over and must not use
            // it afterwards.
            using (bitmap)
            using (var stream = File.Create(file))
                bitmap.Encode(stream, SKEncodedImageFormat.Png, 100);
            return file;
        }

        static Phone OpenPage(string page)
        {
            // The phone is returned still open; each caller wraps it in using, so it is disposed
            // at the end of the test.
            var phone = Phone.Start();
            phone.LogIn();
            phone.Do("menu", "tap " + page);
            return phone;
        }

        [Fact]
        public void AScannedConsignmentFillsWasteDnaAndOpensItsNoteAndItsReceiver()
        {
            using (var phone = OpenPage("Waste DNA"))
            {
                // The date field shows as day/month/two-digit year, while the other fields appear
                // as scanned.
                string screen = phone.Do("tap ic_Scan", "scan " + Picture(Consignment));
                Assert.Contains("SW305\nWaste Code", screen);
                Assert.Contains("CN No :\nCN2611-000123\nDate :\n14/11/26\nWaste Name :\nSPENT LUBRICATING OIL", screen);
                Assert.Contains("Name :\nMUTIARA ELECTRONICS SDN BHD", screen);
                Assert.Contains("ID :\n199801012345", screen);
                Assert.Contains("Address :\nLOT 12, JALAN PERUSAHAAN 3, SEKSYEN 15, 40200 SHAH ALAM", screen);

                // Tapping the note number opens its consignment note, where the same date has a
                // four-digit year.
                screen = phone.Do("tap CN2611-000123");
                Assert.StartsWith("== Consignment Note ==\nCN2611-000123\n", screen);
                Assert.Contains("Reference No :\nREF-MTR-2611-01\nDate :\n14/11/2026\nTotal Qty :\n2.40", screen);
                Assert.Contains("Location :\nSEL-0006", screen);
                Assert.Contains("Person In Charge :\nNURUL HUDA", screen);

                // Tapping the ID opens the premise the service holds for that ID, whose name
                // differs from the scanned name field.
                screen = phone.Do("back", "tap 199801012345");
                Assert.StartsWith("== HIJAU RECOVERY SDN BHD ==\n199801012345\nPremise ID", screen);

                // Rescanning with only the ID changed shows that the opened premise follows the
                // ID. A premise with no license shows a dash in each license field.
                screen = phone.Do("back", "tap ic_Scan", "scan " + Picture(Consignment.Replace("|199801012345|", "|199501067890|")), "tap 199501067890");
                Assert.StartsWith("== MUTIARA ELECTRONICS SDN BHD ==\n199501067890\nPremise ID", screen);
                Assert.EndsWith("License Info\nLicense No :\n -\nType Of License :\n -\nExpired Date :\n -\nWaste Group :\n -", screen);
            }
        }

        [Fact]
        public void AChosenPremiseAndAScannedLabelListTheNotificationsThatOpenOneByOne()
        {
            using (var phone = OpenPage("Waste Label"))
            {
                // Typing part of a name, searching and picking a result fills both the ID field
                // and the name field.
                string screen = phone.Do("type No Premise Name Selected = MUTIARA", "tap Search Premise", "tap MUTIARA ELECTRONICS SDN BHD");
                Assert.Contains("[No Premise ID Selected] 199501067890\n[No Premise Name Selected] MUTIARA ELECTRONICS SDN BHD", screen);

                // A CODE_128 label of waste code and type joined by a hyphen, with a premise
                // chosen, lists the notifications as date | ID | name.
                screen = phone.Do("tap ic_ScanLabel", "scan " + Picture("SW305-LIQUID", BarcodeFormat.CODE_128));
                Assert.StartsWith("== Notification Result ==", screen);
                Assert.Contains("- 05/01/2026 | 199501067890 | MUTIARA ELECTRONICS SDN BHD\n- 17/04/2026 | 199501067890 | MUTIARA ELECTRONICS SDN BHD", screen);

                // Tapping a date opens that notification.
                screen = phone.Do("tap 17/04/2026");
                Assert.StartsWith("== MUTIARA ELECTRONICS SDN BHD ==\nSW305\nWaste Code", screen);
                Assert.Contains("Reference No :\nNTF-2026-0417", screen);
                Assert.Contains("Source of Waste :\nCOMPRESSOR SERVICING", screen);
                Assert.Contains("Waste Type :\nLIQUID", screen);

                // Two backs return to Waste Label, which still holds the scanned code and type.
                screen = phone.Do("back", "back");
                Assert.Contains("Waste Code :\nSW305\nWaste Type :\nLIQUID", screen);
            }
        }

        [Fact]
        public void WasteDnaRefusesCodesOfAnotherFormAndPicturesWithoutACode()
        {
            using (var phone = OpenPage("Waste DNA"))
            {
                // A text with three of the seven fields is refused with only an OK button.
                Assert.Contains(InvalidBarcode + " [OK]", phone.Do("tap ic_Scan", "scan " + Picture("20261114|CN2611-000123|MUTIARA")));
                // A text with no pipes at all gets Retry and Cancel instead.
                Assert.Contains(InvalidBarcode + " [Retry/Cancel]", phone.Do("tap OK", "tap ic_Scan", "scan " + Picture("CN2611-000123")));
                // Retry goes straight back to scanning, so no tap on the icon is needed.
                Assert.Contains(InvalidBarcode + " [Retry/Cancel]", phone.Do("tap Retry", "scan " + NoCode()));

                string screen = phone.Do("tap Retry", "scan " + Picture(Consignment));
                Assert.Contains("CN No :\nCN2611-000123", screen);

                // Cancel closes the alert without raising another and leaves the earlier scan's
                // fields in place.
                screen = phone.Do("tap ic_Scan", "scan " + NoCode(), "tap Cancel");
                Assert.DoesNotContain("!!", screen);
                Assert.Contains("CN No :\nCN2611-000123", screen);
            }
        }

        [Fact]
        public void AConsignmentOrReceiverThatTheServiceDoesNotKnowGivesNoRecordAndAFailedLookupSaysSo()
        {
            using (var phone = OpenPage("Waste DNA"))
            {
                // The fields come from the picture alone, so the page fills even though the
                // service knows neither the note nor the ID.
                phone.Do("tap ic_Scan", "scan " + Picture("20261201|CN9999-000001|NOBODY SDN BHD|SW305|SPENT LUBRICATING OIL|000000000000|NOWHERE"));
                Assert.Contains("!! No Record:", phone.Do("tap CN9999-000001"));
                // An unknown ID also gives No Record, and the page stays on Waste DNA instead of
                // opening a premise.
                string screen = phone.Do("tap OK", "tap 000000000000");
                Assert.StartsWith("== Waste DNA ==", screen);
                Assert.Contains("!! No Record:", screen);
                // Each Fails call gets the same lookup taps again, after OK closes the alert.
                phone.Fails("tap OK", "tap CN9999-000001");
                phone.Fails("tap OK", "tap 000000000000");
            }
        }

        [Fact]
        public void WasteLabelAlertsOnEmptySearchFieldsOnNoDataAndOnAFailedCall()
        {
            using (var phone = OpenPage("Waste Label"))
            {
                // With both search fields empty the page alerts instead of searching.
                Assert.Contains("!! Search: Please fill in at least one search field. [OK]", phone.Do("tap Search Premise"));
                // A name that no premise holds gives No Record.
                Assert.Contains("!! No Record:", phone.Do("tap OK", "type No Premise Name Selected = NO SUCH PREMISE", "tap Search Premise"));

                // After Reset the ID is typed and a label is scanned, so this lookup uses the ID
                // and the label.
                string screen = phone.Do("tap OK", "tap Reset", "type No Premise ID Selected = 199501067890",
                    "tap ic_ScanLabel", "scan " + Picture("SW416-SLUDGE", BarcodeFormat.CODE_128));
                // The label still fills code and type even when no notification matches.
                Assert.Contains("Waste Code :\nSW416\nWaste Type :\nSLUDGE", screen);
                Assert.Contains("!! No Record:", screen);
                phone.Fails("tap OK", "type No Premise Name Selected = MUTIARA", "tap Search Premise");
                phone.Fails("tap OK", "tap ic_ScanLabel", "scan " + Picture("SW305-LIQUID", BarcodeFormat.CODE_128));
            }
        }

        [Fact]
        public void AScannedPremiseIdFillsTheIdAndWithTheLabelListsItsNotifications()
        {
            using (var phone = OpenPage("Waste Label"))
            {
                // With no premise chosen, a label only fills code and type, and the page stays on
                // Waste Label.
                string screen = phone.Do("tap ic_ScanLabel", "scan " + Picture("SW416-SLUDGE", BarcodeFormat.CODE_128));
                Assert.StartsWith("== Waste Label ==", screen);
                Assert.Contains("Waste Code :\nSW416\nWaste Type :\nSLUDGE", screen);

                // A twelve-digit CODE_128 scan is taken as a premise ID; together with the label
                // already scanned, it lists notifications at once.
                screen = phone.Do("tap ic_ScanLabel", "scan " + Picture("199901112345", BarcodeFormat.CODE_128));
                Assert.StartsWith("== Notification Result ==", screen);
                Assert.Contains("- 21/03/2026 | 199901112345 |", screen);
                // Going back shows the ID field filled from that scan.
                Assert.Contains("[No Premise ID Selected] 199901112345", phone.Do("back"));
            }
        }

        [Fact]
        public void WasteLabelRefusesCodesOfAnotherFormAndPicturesWithoutACode()
        {
            using (var phone = OpenPage("Waste Label"))
            {
                // A label with a third hyphen part is refused with OK.
                Assert.Contains(InvalidBarcode + " [OK]", phone.Do("tap ic_ScanLabel", "scan " + Picture("SW305-LIQUID-DRUM", BarcodeFormat.CODE_128)));
                // A pipe-joined QR text gets Retry and Cancel, as a blank picture does after
                // Retry.
                Assert.Contains(InvalidBarcode + " [Retry/Cancel]", phone.Do("tap OK", "tap ic_ScanLabel", "scan " + Picture("SW305|LIQUID")));
                Assert.Contains(InvalidBarcode + " [Retry/Cancel]", phone.Do("tap Retry", "scan " + NoCode()));

                // Cancel leaves no loading state, and since nothing was read, code and type keep
                // their dash placeholders.
                string screen = phone.Do("tap Cancel");
                Assert.DoesNotContain("(loading)", screen);
                Assert.Contains("Waste Code :\n -\nWaste Type :\n -", screen);
            }
        }
    }
}
