/*
 * SQLite table of premises keyed by a RowID that SQLite assigns; ID is only indexed, not unique,
 * so several rows may share one ID.
 */
using SQLite;

namespace Shared.ConnSQL.Table
{
    public class PREMISE
    {
        [PrimaryKey, AutoIncrement]
        public int RowID { get; set; }
        [Indexed]
        public string ID { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string LicenseNo { get; set; }
        public string TypeOfLicense { get; set; }
        public string WasteGroup { get; set; }
        public string TelNo { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// Kept as text, not as a DateTime.
        /// </summary>
        public string ExpiredDate { get; set; }
        public string PostalCode { get; set; }
        public string State { get; set; }
    }
}
