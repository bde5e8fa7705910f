/*
 * SQLite table of activity-log rows recording who, when, which device, where and a remark; SQLite
 * assigns LogID on insert.
 */
using System;
using SQLite;

namespace Shared.ConnSQL.Table
{
    public class MOB_ACTLOG
    {
        [PrimaryKey, AutoIncrement]
        public int LogID { get; set; }
        public string UserID { get; set; }
        public DateTime LogDate { get; set; }
        public string DeviceID { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Remark { get; set; }
    }
}
