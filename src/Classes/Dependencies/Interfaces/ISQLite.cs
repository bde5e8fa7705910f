/*
 * Contract for the platform code that opens the SQLite connection Database uses.
 */
using SQLite.Net;

namespace Shared.Classes.Dependencies.Interfaces
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection(Shared.Settings.Libraries.Enumerables.Version version);
    }
}
