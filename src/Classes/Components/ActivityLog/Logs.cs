/*
 * The activity log of the searches and scans: each is kept as a row of the local database with
 * the user, the time, the device id and the cached position, and the kept rows are sent to the
 * service when the root page appears with the network on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppShared1;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Xamarin.Forms;

namespace Shared.Classes.Components.ActivityLog
{
    public static class Logs
    {
        public static void Save(string activity, List<string> parameters)
        {
            try
            {
                var credential = App.cachedAccessCredential;
                var location = App.cachedLocation;
                App.Database.SaveActivityLog(
                    credential?.Username ?? "",
                    DateTime.Now,
                    DependencyService.Get<IMyDevice>().IMEI(),
                    location?.Latitude ?? "0",
                    location?.Longitude ?? "0",
                    (activity + " " + string.Join(", ", parameters.Where(x => !string.IsNullOrEmpty(x)))).Trim());
            }
            catch (Exception ex)
            {
                Insights.Send("Logs.Save", ex);
            }
        }

        public static async Task Upload()
        {
            try
            {
                var credential = App.cachedAccessCredential;
                var logs = App.Database.GetActivityLogs();
                if (credential == null || string.IsNullOrEmpty(credential.Signature) || logs.Count == 0)
                    return;

                if (await AppAgent.SaveActivityLog(credential.Signature, credential.AppKey, logs))
                    App.Database.DeleteActivityLogs(logs);
            }
            catch (Exception ex)
            {
                Insights.Send("Logs.Upload", ex);
            }
        }
    }
}
