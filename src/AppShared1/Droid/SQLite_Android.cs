/*
 * Opens a new connection on each call to one SQLite file in the app's private files directory, for
 * the ISQLite service that Database takes its connection from.
 */
using System.IO;
using AppShared1.Droid;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Settings.Libraries;
using Xamarin.Forms;

[assembly: Dependency(typeof(SQLite_Android))]
namespace AppShared1.Droid
{
    public class SQLite_Android : ISQLite
    {
        const string FileName = "eSWIS.db3";

        public SQLite.Net.SQLiteConnection GetConnection(Enumerables.Version version)
        {
            var path = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, FileName);
            return new SQLite.Net.SQLiteConnection(path);
        }
    }
}
