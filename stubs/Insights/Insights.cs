// Stand-in for Xamarin.Insights: reports are appended to insights.log in the app's data folder
// (Android.Phone.DataDir) instead of being sent to the reporting service.
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Xamarin
{
    public static class Insights
    {
        static readonly object gate = new object();

        /// <summary>The service key given at start, written with each report.</summary>
        static string apiKey;

        public static void Initialize(string apiKey, Android.Content.Context context, bool ensureJavaKeepAlive)
        {
            Insights.apiKey = apiKey;
        }

        public static void Report(Exception exception, IDictionary extraData)
        {
            var text = new StringBuilder();
            text.Append("== ").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append(" (key ").Append(apiKey ?? "none").AppendLine(")");
            if (exception != null)
                text.Append(exception.GetType().FullName).Append(": ").AppendLine(exception.Message);
            if (extraData != null)
                foreach (DictionaryEntry entry in extraData)
                    text.Append(entry.Key).Append(" = ").AppendLine(entry.Value?.ToString());
            lock (gate)
                File.AppendAllText(Path.Combine(Android.Phone.DataDir, "insights.log"), text.ToString());
        }
    }
}
