/*
 * The local SQLite database behind App.Database: the offline copies of premises and facilities,
 * the users who logged in online (so they can log in again without the network), the activity
 * logs kept until they are uploaded, and the time of each user's last record update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Shared.Classes.Dependencies.Interfaces;
using Shared.ConnSQL.Table;
using Shared.Settings.Libraries;
using SQLite.Net;
using Xamarin.Forms;

namespace Shared.ConnSQL
{
    public class Database
    {
        readonly SQLiteConnection database;
        /// <summary>
        /// The lock is static, so it serialises calls on the one shared connection across threads
        /// and across Database instances. Every method that touches the connection after
        /// construction takes it.
        /// </summary>
        static readonly object locker = new object();

        public Database()
        {
            // CreateTable creates each table when it is missing, so the constructor works on both
            // a fresh file and an existing one.
            database = DependencyService.Get<ISQLite>().GetConnection(Enumerables.Version.Same);
            database.CreateTable<PREMISE>();
            database.CreateTable<FACILITY>();
            database.CreateTable<CONTAINER_USERLOGIN>();
            database.CreateTable<MOB_ACTLOG>();
            database.CreateTable<LASTSYNC>();
        }

        /// <summary>
        /// The password hash that the service gives in the user profile: SHA-256 of the password, in Base64.
        /// </summary>
        public static string Hash(string password)
        {
            // Null is hashed as an empty string. Equal text always gives an equal Base64 string,
            // which is what lets LoginOffline match a stored password.
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")));
        }

        public void InsertUserLogin(Container_UserProfile profile)
        {
            // Stores the profile's Password as the service sent it, which is already hashed, so it
            // is not hashed again here. InsertOrReplace overwrites a row with the same primary
            // key, so a repeat login updates that row.
            lock (locker)
                database.InsertOrReplace(new CONTAINER_USERLOGIN
                {
                    UserID = profile.UserID,
                    Password = profile.Password,
                    StateCode = profile.StateCode,
                    StateDesc = profile.StateDesc,
                    Nickname = profile.Nickname
                });
        }

        public CONTAINER_USERLOGIN LoginOffline(string userId, string password)
        {
            // Both inputs are trimmed and the password is hashed before matching, so "user " with
            // " pw" finds the row stored for "user" with the hash of "pw". If nothing matches, the
            // result is null. Both arguments must be non-null.
            lock (locker)
                return database.Query<CONTAINER_USERLOGIN>("SELECT * FROM CONTAINER_USERLOGIN WHERE UserID = ? AND Password = ?",
                    userId.Trim(), Hash(password.Trim())).FirstOrDefault();
        }

        public void SaveActivityLog(string userId, DateTime logDate, string deviceId, string latitude, string longitude, string remark)
        {
            lock (locker)
                database.Insert(new MOB_ACTLOG { UserID = userId, LogDate = logDate, DeviceID = deviceId, Latitude = latitude, Longitude = longitude, Remark = remark });
        }

        public List<MOB_ACTLOG> GetActivityLogs()
        {
            lock (locker)
                return database.Table<MOB_ACTLOG>().ToList();
        }

        public void DeleteActivityLogs(List<MOB_ACTLOG> logs)
        {
            // Deletes only the rows that were read, by LogID, so logs saved after GetActivityLogs
            // stay for the next upload. These deletes do not run in one transaction.
            lock (locker)
                foreach (var log in logs)
                    database.Delete<MOB_ACTLOG>(log.LogID);
        }

        public void InsertLastSync(string userId, DateTime lastSync)
        {
            lock (locker)
                database.InsertOrReplace(new LASTSYNC { UserID = userId, LastSync = lastSync });
        }

        public DateTime? GetLastSync(string userId)
        {
            // Find looks the row up by primary key and gives null when this user has no row, which
            // OfflineRecords.CheckLastSync treats as due.
            lock (locker)
                return database.Find<LASTSYNC>(userId)?.LastSync;
        }

        public void InsertToLocalDB(Enumerables.InsertOfflineDB target, string id, string name, string address, string licenseNo, string typeOfLicense,
            string wasteGroup, string telNo, string faxNo, string expiredDate, string postalCode, string state)
        {
            // FACILITY is handled through the PREMISE type here, so both targets share the field
            // assignments below. SQLite.Net's Insert chooses the table from the row's runtime
            // type.
            PREMISE row = target == Enumerables.InsertOfflineDB.Premise ? new PREMISE() : new FACILITY();
            row.ID = id;
            row.Name = name;
            row.Address = address;
            row.LicenseNo = licenseNo;
            row.TypeOfLicense = typeOfLicense;
            row.WasteGroup = wasteGroup;
            row.TelNo = telNo;
            row.FaxNo = faxNo;
            row.ExpiredDate = expiredDate;
            row.PostalCode = postalCode;
            row.State = state;
            lock (locker)
                database.Insert(row);
        }

        /// <summary>
        /// Removes the rows of the given premises from the target table, so that they can be inserted anew.
        /// </summary>
        public Task<bool> DeleteFromLocalDB(Enumerables.InsertOfflineDB target, container_company[] companies)
        {
            string table = target == Enumerables.InsertOfflineDB.Premise ? "PREMISE" : "FACILITY";
            // RunInTransaction makes the deletes commit together or not at all, and Distinct
            // avoids deleting the same ID twice. The table name is one of two fixed names. The
            // returned task is already complete, because the work runs synchronously.
            lock (locker)
                database.RunInTransaction(() =>
                {
                    foreach (var id in companies.Select(x => x.ID).Distinct())
                        database.Execute("DELETE FROM " + table + " WHERE ID = ?", id);
                });
            return Task.FromResult(true);
        }

        public List<FACILITY> GetFacilityDataOffline(string premiseName, string licenseNo)
        {
            // Each filter is wrapped in %, so "abc" becomes "%abc%" and matches any value
            // containing abc. A % or _ in the input also acts as a wildcard.
            lock (locker)
                return database.Query<FACILITY>("SELECT * FROM FACILITY WHERE Name LIKE ? AND LicenseNo LIKE ?",
                    "%" + premiseName + "%", "%" + licenseNo + "%");
        }

        public IEnumerable<PREMISE> SearchPremiseOffline(string premiseId, string premiseName)
        {
            // Query returns a materialised list, so the rows are read inside the lock even though
            // the result is typed as IEnumerable.
            lock (locker)
                return database.Query<PREMISE>("SELECT * FROM PREMISE WHERE ID LIKE ? AND Name LIKE ?",
                    "%" + premiseId + "%", "%" + premiseName + "%");
        }
    }
}
