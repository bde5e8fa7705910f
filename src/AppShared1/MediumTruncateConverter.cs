/*
 * Binding converter that shortens display text: strings of 25 or more characters become their
 * first 25 characters followed by "...", and shorter ones pass through unchanged. Null,
 * whitespace-only or non-string values become an empty string.
 */
using System;
using Xamarin.Forms;

namespace AppShared1
{
    public class MediumTruncateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value is string)
                {
                    string result = string.Empty;
                    string rawString = (string)value;

                    if (!String.IsNullOrWhiteSpace(rawString))
                    {
                        // A 30-character name yields 25 characters plus "...", 28 in all; a string
                        // of exactly 25 characters also gains the suffix.
                        if (rawString.Length >= 25)
                        {
                            result = rawString.Substring(0, 25) + "...";


                        }
                        else
                        {
                            result = rawString;
                        }
                    }

                    return result;
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Only one-way bindings can use this converter, since converting back throws.
        /// </summary>
        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


   
}
