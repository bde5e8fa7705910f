/*
 * Drives Premise Search and the pages it leads to through the text-screen phone. It covers online
 * and offline name searches, the action sheet for Details or Inventory, licence lists and details,
 * dialing, and inventory transactions with their summary. It also covers the alerts for empty,
 * unmatched and failed searches. Most tests use Search to start, log in and land on the result
 * list. Screens are compared as exact text, so any change in labels or line order shows up here.
 */
using Xunit;

namespace Tests
{
    public class PremiseTests
    {
        /// <summary>
        /// A result row: the name, then the address cut short with an ellipsis.
        /// </summary>
        const string Hijau = "- HIJAU RECOVERY SDN BHD | LOT 12, JALAN PERUSAHAAN ...";
        /// <summary>
        /// The action sheet that shows after tapping a premise.
        /// </summary>
        const string GoTo = "?? Go to : : Details/Inventory/Cancel";
        const string NoRecord = "!! No Record: No record was found for your search. [OK]";

        /// <summary>Logged in and searched online for the name; the result list shows.</summary>
        static Phone Search(string name, string user = "officer1", string password = "pass123")
        {
            // Each call starts a new phone on a new data folder; the caller disposes it.
            var phone = Phone.Start();
            phone.LogIn(user, password);
            // The list title comes after a service call, so the wait holds until it shows.
            phone.Do("type Premise Name = " + name, "tap Search", "wait == Premise ==");
            return phone;
        }

        [Fact]
        public void AnOnlineSearchListsEachPremiseOnceAndOpensItsDetails()
        {
            using (var phone = Search("hijau"))
            {
                // The premise appears once although it holds three licences, as the licence list
                // test shows.
                Assert.Equal("== Premise ==\nPremise Name\nAddress\n" + Hijau, phone.Screen.Screen);
                Assert.EndsWith(GoTo, phone.Do("tap HIJAU RECOVERY SDN BHD"));
                // With more than one licence, License Info shows only the arrow and no licence
                // fields.
                Assert.Equal("== HIJAU RECOVERY SDN BHD ==\n199801012345\nPremise ID\nPremise Info\n"
                    + "Address :\nLOT 12, JALAN PERUSAHAAN 3, SEKSYEN 15\nPostal Code :\n40200\nState :\nSELANGOR\n"
                    + "TelNo :\n03-55101234\nFax No :\n03-55101235\nLicense Info\n<img arrow_right_icon>", phone.Do("tap Details"));
            }
        }

        [Fact]
        public void APremiseWithOneLicenceShowsItsLicenceFieldsAndViewInventory()
        {
            using (var phone = Search("sinar"))
            {
                string screen = phone.Do("tap SINAR METAL RECYCLING SDN BHD", "tap Details");
                Assert.Contains("\nView Inventory\n", screen);
                // With one licence the fields show inline and View Inventory appears, in place of
                // the arrow.
                Assert.EndsWith("License Info\nLicense No :\nLR2001\nType Of License :\nRECOVERY\nExpired Date :\n15/08/2027\n"
                    + "Waste Group :\nSW204, SW105, SW104", screen);
                Assert.DoesNotContain("arrow_right_icon", screen);
            }
        }

        [Fact]
        public void EmptyFieldsNoMatchAndFailedCallsEachGetTheirAlert()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                Assert.EndsWith("!! Search: Please fill in at least one search field. [OK]", phone.Do("tap Search"));
                Assert.EndsWith(NoRecord, phone.Do("tap OK", "type Premise Name = NO SUCH PREMISE", "tap Search"));
                // Search and Check For Update must each end at Request Failed while calls fail,
                // after the previous alert is dismissed.
                phone.Fails("tap OK", "tap Search");
                phone.Fails("tap OK", "tap Check For Update");
            }
        }

        [Fact]
        public void AnOfficerWithAccessCode02FindsOnlyPremisesOfHerStateAndHqFindsAll()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                // The default user gets No Record for a premise outside her state, while hqadmin
                // finds the same name.
                Assert.EndsWith(NoRecord, phone.Do("type Premise Name = cahaya", "tap Search"));
            }
            using (var phone = Search("cahaya", "hqadmin", "admin123"))
                Assert.EndsWith("- CAHAYA OIL RECOVERY SDN BHD | PLOT 88, JALAN TANJUNG 6,...", phone.Screen.Screen);
        }

        [Fact]
        public void CancellingTheActionSheetLeavesNoLicencesForTheNextPremise()
        {
            using (var phone = Search("sdn"))
            {
                // The sheet is opened for one premise and cancelled. The next premise must not
                // show the first one's licences, so each licence field reads as a dash.
                phone.Do("tap HIJAU RECOVERY SDN BHD", "tap Cancel", "tap MUTIARA ELECTRONICS SDN BHD");
                string screen = phone.Do("tap Details");
                Assert.StartsWith("== MUTIARA ELECTRONICS SDN BHD ==", screen);
                Assert.EndsWith("License Info\nLicense No :\n -\nType Of License :\n -\nExpired Date :\n -\nWaste Group :\n -", screen);
            }
        }

        [Fact]
        public void OfflineTheSearchFindsTheDownloadedPremisesOfTheUsersState()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                // Going offline raises a connection alert that must be dismissed first.
                phone.Do("offline", "wait Connection lost", "tap OK");
                // The offline row matches the online one exactly.
                Assert.Equal("== Premise ==\nPremise Name\nAddress\n" + Hijau, phone.Do("type Premise Name = hijau", "tap Search", "wait " + Hijau));
                Assert.Contains("\nLOT 12, JALAN PERUSAHAAN 3, SEKSYEN 15\n", phone.Do("tap HIJAU RECOVERY SDN BHD", "tap Details"));
                // A premise of another state was never downloaded, so offline it gives No Record.
                Assert.EndsWith(NoRecord, phone.Do("back", "back", "type Premise Name = cahaya", "tap Search", "wait No Record"));
            }
        }

        [Fact]
        public void TheLicenceArrowOpensTheLicenceListAndALicencesDetail()
        {
            using (var phone = Search("hijau"))
            {
                // The arrow lists each licence with its type letter and expiry date, and tapping
                // one opens its detail with its waste group.
                Assert.Equal("== HIJAU RECOVERY SDN BHD ==\nLicense No\nType\nExpired Date\n"
                    + "- LR1001 | R | 31/12/2027\n- LS1002 | S | 30/06/2027\n- LT1003 | T | 31/03/2027",
                    phone.Do("tap HIJAU RECOVERY SDN BHD", "tap Details", "tap arrow_right_icon", "wait LT1003"));
                Assert.Equal("== HIJAU RECOVERY SDN BHD ==\nLS1002\nLicense No\nExpired Date :\n30/06/2027\n"
                    + "License Type :\nSTORAGE\nWaste Group :\nSW305, SW409, SW410", phone.Do("tap LS1002"));
            }
        }

        [Fact]
        public void TappingThePhoneNumberDialsIt()
        {
            using (var phone = Search("hijau"))
            {
                phone.Do("tap HIJAU RECOVERY SDN BHD", "tap Details");
                // Tapping the number opens the dialer with it, and back returns to the details.
                Assert.Equal("== Dialer ==\n03-55101234", phone.Do("tap 03-55101234"));
                Assert.StartsWith("== HIJAU RECOVERY SDN BHD ==", phone.Do("back"));
            }
        }

        [Fact]
        public void InventoryListsTheTransactionsOfAWasteCodeDownToOneWithItsSummary()
        {
            using (var phone = Search("hijau"))
            {
                // The waste code comes from its own picker, then the start and end dates close the
                // period.
                phone.Do("tap HIJAU RECOVERY SDN BHD", "tap Inventory", "tap Waste Code", "pick Waste Code = SW305",
                    "date 1 = 01/10/2026", "date 2 = 31/12/2026");
                // Each row shows the sign and the quantity, and a row without a quantity shows no
                // third column.
                Assert.Equal("== Inventory ==\nDate\nWaste Code\nQty\n- 02/10/2026 | SW305 |  + 12.50\n- 15/10/2026 | SW305 |  + 8.00\n"
                    + "- 03/11/2026 | SW305\n- 10/11/2026 | SW305 |  - 0.50\n- 01/12/2026 | SW305 |  + 10.00", phone.Do("tap Search"));
                // Closing equals opening plus quantity for an addition. Here that is 12.50 + 8.00
                // = 20.50, where 12.50 is the first row's amount. The summary reads 0.00 + 24.00 =
                // 24.00.
                Assert.Equal("== Inventory Detail ==\nSW305\nWaste Code\nTransaction\nCompany :\nHIJAU RECOVERY SDN BHD\n"
                    + "Premise ID :\n199801012345\nWaste Name :\nSpent lubricating oil\nTransaction Type :\nAddition\n"
                    + "Opening Qty :\n12.50\nQty :\n8.00\nClosing Qty :\n20.50\nTotal Balance :\n24.00\n"
                    + "Start Date :\n01/10/2026\nEnd Date :\n31/12/2026\nSummary\nWaste :\nSW305 - Spent lubricating oil\n"
                    + "Opening Qty :\n0.00\nQty :\n24.00\nClosing Qty :\n24.00\nTotal Balance :\n24.00", phone.Do("tap 15/10/2026"));
            }
        }

        [Fact]
        public void ViewInventoryOnTheDetailsSearchesThatPremiseByTypeAndPeriodAndSaysWhenNothingMatchesOrTheCallFails()
        {
            using (var phone = Search("sinar"))
            {
                // From the details, View Inventory opens a search already tied to this premise.
                Assert.StartsWith("== SINAR METAL RECYCLING SDN BHD ==\n{Reset}\nAdvanced Search",
                    phone.Do("tap SINAR METAL RECYCLING SDN BHD", "tap Details", "tap View Inventory"));
                // A period without transactions gives No Record.
                Assert.EndsWith(NoRecord, phone.Do("date 1 = 01/01/2026", "date 2 = 31/01/2026", "tap Search"));
                // Adding the Addition type and a later end date lists only additions for the
                // premise.
                phone.Do("tap OK", "tap Inventory Type", "pick Inventory Type = Addition", "date 2 = 31/12/2026");
                Assert.Equal("== Inventory ==\nDate\nWaste Code\nQty\n- 12/11/2026 | SW204 |  + 20.00\n- 02/12/2026 | SW105 |  + 3.50",
                    phone.Do("tap Search"));
                phone.Fails("back", "tap Search");
                // Opening the Waste Code picker also calls the service, so it too ends at Request
                // Failed.
                phone.Fails("tap OK", "tap Waste Code");
            }
        }
    }
}
