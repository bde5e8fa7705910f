/*
 * Caches image sources by string key and normalises day/month/year text. FromFile and FromUri
 * share one static dictionary, so a key stored by either method is returned by both; failures are
 * logged and answered with an empty-string source. Converter tries a strict parse first and falls
 * back to DateCorrector, which rebuilds the date from its slash-separated parts.
 */
using System;
using System.Collections.Generic;

using System.Globalization;

using Xamarin.Forms;

namespace Shared.Classes.Optimizer
{
    public class Image
    {
        private static Dictionary<string, ImageSource> cache = new Dictionary<string, ImageSource>();

        public static ImageSource FromFile(string filename)
        {
            try
            {
                ImageSource ret = null;
                if (!cache.TryGetValue(filename, out ret))
                {
                    
                    ret = ImageSource.FromFile(filename);
                    
                    cache[filename] = ret;
                    
                }

                
                return ret;
            }
            catch (Exception e)
            {
                Services.Logs.Insights.Send("ImageFromFile", e);
                // Reached when ImageSource.FromFile throws or the name is null, since TryGetValue
                // rejects null keys; nothing is cached in that case.
                return "";
            }
        }

        public static ImageSource FromUri(string filename)
        {
            try
            {
                if (filename != "")
                {
                    ImageSource ret = null;
                    if (!cache.TryGetValue(filename, out ret))
                    {
                        // A string that Uri rejects throws here, before anything is cached; the
                        // library keeps the downloaded image for 30 days.
                        ret = new UriImageSource
                                           {
                                               CachingEnabled = true,
                                               CacheValidity = new TimeSpan(30, 0, 0, 0),
                                               Uri = new Uri(filename)
                                           };
                        cache[filename] = ret;
                    }
                    return ret;
                }
                return "";
            }
            catch (Exception e)
            {
                Services.Logs.Insights.Send("ImageFromUri", e);
                return "";
            }
        }
    }

    public class Converter
    {
        public static String DateTimeToString(String dates)
        {
            try
            {
                var provider = CultureInfo.InvariantCulture;
                // Needs a two-digit day and month: 5/3/2020 throws and goes to DateCorrector.
                DateTime datetime = DateTime.ParseExact(dates, "dd/MM/yyyy", provider);

                return datetime.ToString("dd/MM/yyyy", provider);
            }
            catch (Exception)
            {
                return DateCorrector(dates.Split('/'));
            }
        }

        private static String DateCorrector(string[] dates)
        {
            // Returned when the text does not split into exactly three parts.
            String dateFormatted = " - ";

            if (dates.Length == 3)
            {
                String day = dates[0];
                String month = dates[1];
                // '2020 10:00' gives '2020'; a part shorter than four characters is kept whole.
                String year = dates[2].Length < 4 ? dates[2] : dates[2].Substring(0, 4);

                // '5', '3', '2020' becomes '05/03/2020'; day and month ranges are not checked.
                if (day.Length < 2) { day = "0" + day; }
                if (month.Length < 2) { month = "0" + month; }

                dateFormatted = day + "/" + month + "/" + year;
            }
            return dateFormatted;
        }
    }
}
