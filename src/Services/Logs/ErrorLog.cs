/*
 * Appends an error record to a local log file through the platform's ISaveAndLoad service; the
 * record is the task name and the exception's full ToString text, joined by " : ".
 */
using System;
using Shared.Settings.Constants;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Models.WCF;
using Shared.Classes.Dependencies.Interfaces;
using Xamarin.Forms;
using XamrinApp;

namespace Shared.Services.Logs {
    public class ErrorLog {
        
        public static void Save(string taskname, Exception exception) {
            string body = taskname + " : " + exception.ToString();
            DependencyService.Get<ISaveAndLoad>().SaveTextAsyncAppend("MFORCE_ERROR_LOG.txt", body);
        }
        

    }
}
