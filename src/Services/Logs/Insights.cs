using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Settings.Constants;
using Shared.Services.WCF;
using Xamarin.Forms;
using Shared.Models.WCF;
using Shared.Classes.Dependencies.Interfaces;
using Xamarin;

#if MONODROID
using Android.Media;
#endif

namespace Shared.Services.Logs {
    public class Insights {

        public static void Send(string taskname, Exception exception) {
            string lastErrorLog = taskname + ": " + exception.ToString();
            string appversion = DependencyService.Get<IMyDevice>().AppVersionCode() + "(" + DependencyService.Get<IMyDevice>().AppVersionName() + ")";
            string osVersion = DependencyService.Get<IMyDevice>().Codename() + " " + DependencyService.Get<IMyDevice>().APIlevel() + "("+ DependencyService.Get<IMyDevice>().Version() + ")";


            String errorMsg = exception.Message;
            String[] excludes = { "IOException", "EndpointNotFoundException", "WebException", "TimeoutException", "RuntimeException", "ReceiveFailure", "#0x1", "onSaveInstanceState", "endpoint", "SOAP", "timed out", "System error" };
            if (excludes.Any(exclude => errorMsg.Contains(exclude))) {
                return;
            }
            var data = new Dictionary<string, string> {
                { "report date", DateTime.Now.ToString()},
                { "error log", lastErrorLog},
                { "app version", appversion},
                { "phone model",DependencyService.Get<IMyDevice>().PhoneModel()},
                { "platform",DependencyService.Get<IMyDevice>().Platform()},
                { "os Version",osVersion},
            };
            Xamarin.Insights.Report(exception, data);

        }

    }
}
