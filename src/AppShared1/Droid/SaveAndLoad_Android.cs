/*
 * Appends text as a new line to a named file in the app's private files directory. The file is
 * created if it is missing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using AppShared1.Droid;
using Shared.Classes.Dependencies.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(SaveAndLoad_Android))]
namespace AppShared1.Droid
{
    public class SaveAndLoad_Android : ISaveAndLoad
    {
        public Task SaveTextAsyncAppend(string filename, string text)
        {
            var path = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, filename);
            return File.AppendAllTextAsync(path, text + Environment.NewLine);
        }
    }
}
