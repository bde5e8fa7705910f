using System;
using AppShared1;

namespace Shared.Classes.Components.ActivityLog
{
    public static class OfflineRecords
    {
        /// <summary>
        /// How old a user's offline records may get before the pages offer to update them: the
        /// update asks for the premises changed since the day of the last login, so once a day.
        /// </summary>
        public static readonly TimeSpan SyncAge = TimeSpan.FromDays(1);

        public static bool CheckLastSync(string username)
        {
            DateTime? lastSync = App.Database.GetLastSync(username);
            return lastSync == null || DateTime.Now - lastSync.Value >= SyncAge;
        }
    }
}
