/*
 * SQLite table with one row per user ID, keeping that user's password, state code and description,
 * and nickname.
 */
using SQLite;

namespace Shared.ConnSQL.Table
{
    public class CONTAINER_USERLOGIN
    {
        [PrimaryKey]
        public string UserID { get; set; }
        public string Password { get; set; }
        public string StateCode { get; set; }
        public string StateDesc { get; set; }
        public string Nickname { get; set; }
    }
}
