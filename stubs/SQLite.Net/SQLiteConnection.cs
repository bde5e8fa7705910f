// Stand-in for SQLite.Net-PCL's SQLiteConnection: hands on to sqlite-net-pcl's connection
// (Query, CreateTable, Insert, Execute, Table ...).
namespace SQLite.Net
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath) : base(databasePath)
        {
        }
    }
}
