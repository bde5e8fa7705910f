/*
 * Drives the View Facility and Premise Search pages through the text-screen phone. It covers
 * facility searches online and offline, the licence category page, the search alerts, and the
 * record update offered once a user's last sync is as old as OfflineRecords.SyncAge. Each test
 * starts a fresh phone and logs in. It then either opens View Facility or first backdates the last
 * sync in the app's database. The update checks read the result back through
 * OfflineRecords.CheckLastSync and the offline search methods of App.Database.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AppShared1;
using Shared.Settings.Libraries;
using Shared.Classes.Components.ActivityLog;
using Xunit;

namespace Tests
{
    public class FacilityTests
    {
        /// <summary>
        /// The exact alert text for out-of-date records. The tests find it with Contains, so any
        /// change in wording must match it here.
        /// </summary>
        const string Prompt = "!! Record Update: Your offline records are out of date. Do you want to update them now? [Yes/No]";
        /// <summary>
        /// The alert that follows a Yes to the update prompt when the network is off; Retry brings
        /// it back and Exit closes it.
        /// </summary>
        const string NoConnection = "!! No Connection: No internet connection. Please check your network and try again. [Retry/Exit]";

        // The rows of the list on the screen.
        static string[] Rows(string screen)
        {
            // Only lines beginning with a dash and a space count as rows, and the prefix is cut so
            // rows compare as "licence | type letter | name".
            return screen.Split('\n').Where(x => x.StartsWith("- ")).Select(x => x.Substring(2)).ToArray();
        }

        /// <summary>
        /// Starts a phone on a new data folder, logs in as the default user and opens View Facility
        /// from the menu; the caller disposes the phone, as each test does with using.
        /// </summary>
        static Phone OnViewFacility()
        {
            var phone = Phone.Start();
            phone.LogIn();
            phone.Do("menu", "tap View Facility");
            return phone;
        }

        // Makes the last record update of the user older than the age at which the pages offer a new one.
        static void SyncedLongAgo(string user = "officer1")
        {
            // The extra hour keeps the stamp past SyncAge even while the clock moves during the
            // test, since the age check counts a stamp as due once it reaches SyncAge.
            App.Database.InsertLastSync(user, DateTime.Now - OfflineRecords.SyncAge - TimeSpan.FromHours(1));
        }

        [Fact]
        public void ASearchByTypeStateDistrictAndAreaListsTheFacilitiesThereAndOneOpensItsDetails()
        {
            using (var phone = OnViewFacility())
            {
                // District and area are each picked twice; the single row expected below shows
                // only the later picks filter the search.
                phone.Do("pick TYPE OF LICENSE = RECOVERY", "pick STATE = SELANGOR", "pick DISTRICT = PETALING", "pick AREA = SHAH ALAM",
                    "pick DISTRICT = KLANG", "pick AREA = KAPAR");
                // The list comes after a service call, so the wait keeps the assertions from
                // reading the screen before the wanted name shows.
                string screen = phone.Do("tap Search", "wait SINAR METAL");
                Assert.StartsWith("== Facility ==", screen);
                Assert.Equal(new[] { "LR2001 | R | SINAR METAL RECYCLING SDN BHD" }, Rows(screen));

                screen = phone.Do("tap LR2001");
                Assert.StartsWith("== SINAR METAL RECYCLING SDN BHD ==", screen);
                // The details page puts each label and its value on separate lines.
                Assert.Contains("License No :\nLR2001\nType Of License :\nRECOVERY", screen);
            }
        }

        [Fact]
        public void TheLicenceCategoryPageReturnsItsChoiceToTheSearch()
        {
            using (var phone = OnViewFacility())
            {
                string screen = phone.Do("tap LICENSE CATEGORY");
                Assert.StartsWith("== License Category ==", screen);
                Assert.Contains("- SECURED LANDFILL", screen);

                // Tapping a category goes back to View Facility with the choice shown as a line of
                // its own, and the next search filters by it.
                screen = phone.Do("tap INCINERATOR");
                Assert.StartsWith("== View Facility ==", screen);
                Assert.Contains("\nINCINERATOR\n", screen);
                screen = phone.Do("tap Search", "wait TEGUH");
                // Both incinerator licences come back, each as one row.
                Assert.Equal(new[] { "LI3001 | I | PERMATA CHEMICAL TREATMENT SDN BHD", "LI8001 | I | TEGUH INCINERATOR SDN BHD" }, Rows(screen));
            }
        }

        [Fact]
        public void TheLicensedTransportationCategoryListsTheTransportersAndSecuredLandfillDropsItsType()
        {
            using (var phone = OnViewFacility())
            {
                // The licensed transportation category alone counts as a filled field and lists
                // the four transport licences.
                string screen = phone.Do("pick CATEGORY = LICENSED TRANSPORTATION", "tap Search", "wait NUSANTARA");
                Assert.Equal(new[]
                {
                    "LT1003 | T | HIJAU RECOVERY SDN BHD", "LT4001 | T | BAYU WASTE TRANSPORT SDN BHD",
                    "LT7002 | T | CAHAYA OIL RECOVERY SDN BHD", "LT1101 | T | NUSANTARA LOGISTIC SDN BHD"
                }, Rows(screen));
                // Secured landfill, picked after going back, does not count as a filled field, so
                // the search stops at the empty-field alert.
                Assert.Contains("!! Search: Please fill in at least one search field. [OK]",
                    phone.Do("back", "pick CATEGORY = SECURED LANDFILL", "tap Search"));
            }
        }

        [Fact]
        public void NoFilterNoMatchOrAFailedCallGetsItsAlertAndResetClearsEveryFilter()
        {
            using (var phone = OnViewFacility())
            {
                // Nothing filled: the alert shows before any search is made.
                Assert.Contains("!! Search: Please fill in at least one search field. [OK]", phone.Do("tap Search"));

                // A name, a state, a waste code and a category chosen through its page together
                // find nothing. That gives No Record, not the empty-field alert.
                string screen = phone.Do("tap OK", "type Premise Name = NO SUCH PREMISE", "pick STATE = SELANGOR", "pick WASTE CODE = SW305",
                    "tap LICENSE CATEGORY", "tap INCINERATOR", "tap Search");
                Assert.Contains("!! No Record: No record was found for your search. [OK]", screen);
                // The same search with every service call failing must end at Request Failed with
                // no loading panel left behind.
                phone.Fails("tap OK", "tap Search");

                screen = phone.Do("tap OK", "tap Reset");
                // Each field is checked as a whole line, so a placeholder counts only when no
                // value is on that line.
                foreach (var empty in new[] { "[Premise Name]", "<STATE>", "<DISTRICT>", "<WASTE CODE>", "LICENSE CATEGORY" })
                    Assert.Contains(empty, screen.Split('\n'));
                Assert.Contains("!! Search: Please fill in at least one search field. [OK]", phone.Do("tap Search"));
            }
        }

        [Fact]
        public void OfflineTheSearchFindsTheUpdatedFacilitiesByPremiseNameOrLicenceNumber()
        {
            using (var phone = OnViewFacility())
            {
                // The update is downloaded while online, then the network is turned off and its
                // alert dismissed, so the searches below use the local copy.
                phone.Do("tap Check For Update", "wait Update Success", "tap OK", "offline", "tap OK");

                // A lowercase word finds the uppercase premise name offline.
                string screen = phone.Do("type Premise Name = hijau", "tap Search", "wait HIJAU RECOVERY");
                Assert.Equal(new[] { "LR1001 | R | HIJAU RECOVERY SDN BHD" }, Rows(screen));
                // The name is cleared first, so only the licence number filters; its row then
                // opens the details offline too.
                screen = phone.Do("back", "type Premise Name = ", "type License No = LT1", "tap Search", "wait LT1003");
                Assert.Equal(new[] { "LT1003 | T | HIJAU RECOVERY SDN BHD" }, Rows(screen));
                Assert.StartsWith("== HIJAU RECOVERY SDN BHD ==", phone.Do("tap LT1003"));

                // Two backs leave the details and the list; the licence field is cleared before
                // the name changes so the earlier filter does not remain.
                screen = phone.Do("back", "back", "type License No = ", "type Premise Name = sinar", "tap Search", "wait LR2001");
                Assert.Equal(new[] { "LR2001 | R | SINAR METAL RECYCLING SDN BHD" }, Rows(screen));
            }
        }

        [Fact]
        public async Task CheckForUpdateOnPremiseSearchReplacesThePremisesOfTheStateAndBringsBackARemovedOne()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                SyncedLongAgo();
                // Removing one premise from the local premise table leaves it unfindable offline
                // until an update brings it back.
                await App.Database.DeleteFromLocalDB(Enumerables.InsertOfflineDB.Premise, new[] { new container_company { ID = "200301023456" } });
                Assert.Empty(App.Database.SearchPremiseOffline("200301023456", ""));
                phone.Do("tap Check For Update", "wait Update Success");
                // The update rewrites the last sync, so CheckLastSync no longer asks for one.
                Assert.False(OfflineRecords.CheckLastSync("officer1"));
                // The premise with three licences comes back as exactly three rows, so the update
                // replaces the state's rows rather than adding to them.
                Assert.Equal(3, App.Database.SearchPremiseOffline("199801012345", "").Count());
                Assert.Single(App.Database.SearchPremiseOffline("200301023456", ""));
            }
        }

        [Fact]
        public void ViewFacilityOffersTheUpdateWhenTheRecordsAreOldAndKeepsOneFacilityRowPerLicence()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                SyncedLongAgo();
                // With the sync backdated, opening View Facility shows the update prompt at once.
                Assert.Contains(Prompt, phone.Do("menu", "tap View Facility"));
                // Yes and then Check For Update download the records twice in a row.
                phone.Do("tap Yes", "wait Update Success", "tap OK", "tap Check For Update", "wait Update Success");

                Assert.False(OfflineRecords.CheckLastSync("officer1"));
                // After two downloads the offline facility search still holds one row per licence,
                // in this order.
                Assert.Equal(new[] { "LR1001", "LS1002", "LT1003" }, App.Database.GetFacilityDataOffline("HIJAU", "").Select(x => x.LicenseNo));
                Assert.Equal(3, App.Database.SearchPremiseOffline("199801012345", "").Count());
            }
        }

        [Fact]
        public void WithoutTheNetworkTheUpdatePromptOffersRetryAndExit()
        {
            using (var phone = Phone.Start())
            {
                phone.LogIn();
                SyncedLongAgo();
                // The network goes off and its alert is dismissed before the page opens, so the
                // Yes below has no connection.
                phone.Do("offline", "tap OK", "menu", "tap View Facility");
                Assert.Contains(NoConnection, phone.Do("tap Yes"));
                Assert.Contains(NoConnection, phone.Do("tap Retry"));
                // Exit leaves no alert on the screen, and the last sync stays old, so the update
                // is still due.
                Assert.DoesNotContain("!!", phone.Do("tap Exit"));
                Assert.True(OfflineRecords.CheckLastSync("officer1"));

                // Back online, Premise Search offers the same prompt; Yes now succeeds and clears
                // the need for an update.
                Assert.Contains(Prompt, phone.Do("online", "menu", "tap Premise Search"));
                phone.Do("tap Yes", "wait Update Success");
                Assert.False(OfflineRecords.CheckLastSync("officer1"));
            }
        }
    }
}
