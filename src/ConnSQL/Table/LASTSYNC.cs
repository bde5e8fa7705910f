/*
 * SQLite table keeping one last-sync time per user ID.
 */
using System;
using SQLite;

namespace Shared.ConnSQL.Table
{
    public class LASTSYNC
    {
        [PrimaryKey]
        public string UserID { get; set; }
        public DateTime LastSync { get; set; }
    }
}
