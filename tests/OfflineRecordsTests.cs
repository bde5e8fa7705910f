/*
 * Tests the local records layer directly after a fresh app start. It checks when
 * OfflineRecords.CheckLastSync asks for an update given a user's stored last sync. It also checks
 * how DeleteFromLocalDB removes every row of the given premises from one table.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AppShared1;
using Shared.Classes.Components.ActivityLog;
using Shared.Services.WCF;
using Shared.Settings.Libraries;
using Xunit;

namespace Tests
{
    public class OfflineRecordsTests
    {
        [Fact]
        public void CheckLastSyncAsksForAnUpdateOnceAUsersLastSyncIsAsOldAsTheSyncAge()
        {
            using (Phone.Start())
            {
                // A new data folder holds no stamp for the user, and that counts as due.
                Assert.True(OfflineRecords.CheckLastSync("officer1"));

                App.Database.InsertLastSync("officer1", DateTime.Now);
                Assert.False(OfflineRecords.CheckLastSync("officer1"));
                // One minute short of SyncAge is not due, but exactly SyncAge is, so the limit is
                // inclusive.
                App.Database.InsertLastSync("officer1", DateTime.Now - OfflineRecords.SyncAge + TimeSpan.FromMinutes(1));
                Assert.False(OfflineRecords.CheckLastSync("officer1"));
                App.Database.InsertLastSync("officer1", DateTime.Now - OfflineRecords.SyncAge);
                Assert.True(OfflineRecords.CheckLastSync("officer1"));

                // Stamps are kept per user: another user's fresh stamp leaves this user's stamp
                // due.
                App.Database.InsertLastSync("hqadmin", DateTime.Now);
                Assert.True(OfflineRecords.CheckLastSync("officer1"));
            }
        }

        [Fact]
        public async Task DeleteFromLocalDBRemovesEveryRowOfTheGivenPremisesFromTheGivenTableOnly()
        {
            using (Phone.Start())
            {
                foreach (var (id, licence) in new[] { ("A1", "LA1"), ("A1", "LA2"), ("B2", "LB1") })
                {
                    // Premise A1 gets two licences and B2 one, in both tables, so each delete can
                    // be checked per table.
                    App.Database.InsertToLocalDB(Enumerables.InsertOfflineDB.Facility, id, "NAME " + id, "", licence, "", "", "", "", "", "", "");
                    App.Database.InsertToLocalDB(Enumerables.InsertOfflineDB.Premise, id, "NAME " + id, "", licence, "", "", "", "", "", "", "");
                }

                var a1 = new container_company { ID = "A1" };
                // The same premise passed twice still returns true. Both A1 rows leave the
                // facility table while the premise table keeps all three.
                Assert.True(await App.Database.DeleteFromLocalDB(Enumerables.InsertOfflineDB.Facility, new[] { a1, a1 }));
                Assert.Equal(new[] { "LB1" }, App.Database.GetFacilityDataOffline("", "").Select(x => x.LicenseNo));
                Assert.Equal(new[] { "LA1", "LA2", "LB1" }, App.Database.SearchPremiseOffline("", "").Select(x => x.LicenseNo));

                Assert.True(await App.Database.DeleteFromLocalDB(Enumerables.InsertOfflineDB.Premise, new[] { a1 }));
                Assert.Equal(new[] { "LB1" }, App.Database.SearchPremiseOffline("", "").Select(x => x.LicenseNo));
            }
        }
    }
}
