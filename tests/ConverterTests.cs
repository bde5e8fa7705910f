/*
 * Checks two display converters: DateTimeToString turns day/month/year text into zero-padded dd/MM
 * followed by the year as given, and anything else into " - "; MediumTruncateConverter trims
 * addresses and shortens long ones.
 */
using System;
using System.Globalization;
using AppShared1;
using Shared.Classes.Optimizer;
using Xunit;

namespace Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// A time part is dropped, while a two-digit year stays two digits. ISO "2026-10-15" and
        /// empty text both give " - ".
        /// </summary>
        [Theory]
        [InlineData("31/12/2027", "31/12/2027")]
        [InlineData("5/3/2020", "05/03/2020")]
        [InlineData("5/3/20", "05/03/20")]
        [InlineData("15/10/2026 10:30:00", "15/10/2026")]
        [InlineData("2026-10-15", " - ")]
        [InlineData("", " - ")]
        public void DateTimeToStringGivesDayMonthYearOrADash(string text, string shown)
        {
            Assert.Equal(shown, Converter.DateTimeToString(text));
        }

        /// <summary>
        /// A 20-character address is kept as it is. The 25-character "LOT 3, JALAN UTAS 15/7, S"
        /// gets "..." appended, and blanks alone give "".
        /// </summary>
        [Theory]
        [InlineData("NO 8, JALAN KAPAR 27", "NO 8, JALAN KAPAR 27")]
        [InlineData("LOT 3, JALAN UTAS 15/7, S", "LOT 3, JALAN UTAS 15/7, S...")]
        [InlineData("   ", "")]
        public void MediumTruncateConverterCutsAtTwentyFiveCharacters(string address, string shown)
        {
            Assert.Equal(shown, new MediumTruncateConverter().Convert(address, typeof(string), null, CultureInfo.InvariantCulture));
        }
    }
}
