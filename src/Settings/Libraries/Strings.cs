/*
 * The texts that the app's dialogs show: a short title and a one-sentence message for each case,
 * plus the button captions that AppAgent offers when a request times out.
 */
using System;

namespace Shared.Settings.Libraries
{
    public static class Strings
    {
        /// <summary>
        /// Passed as Alert.Display's accept and cancel captions, choosing Retry makes it return
        /// true and choosing Cancel makes it return false.
        /// </summary>
        public const string Retry = "Retry";
        /// <summary>
        /// ActionSheet.Display also passes this as its cancel caption, so a cancelled action sheet
        /// returns this same string.
        /// </summary>
        public const string Cancel = "Cancel";

        /// <summary>
        /// Each Title constant goes with the Message constant after it; Alert.Display takes the
        /// message first and the title second, so swapping them shows the sentence as the title.
        /// </summary>
        public const string RTOTitle = "Request Timed Out";
        /// <summary>
        /// This message is a question, so it needs Alert.Display with a cancel caption to get a
        /// true or false answer; without one the dialog has a single button and always returns
        /// true.
        /// </summary>
        public const string RTOMessage = "The server took too long to answer. Do you want to try again?";

        public const string RequestFailedTitle = "Request Failed";
        public const string RequestFailedMessage = "The request could not be completed. Please try again.";

        public const string NoConnectionTitle = "No Connection";
        public const string NoConnectionMessage = "No internet connection. Please check your network and try again.";

        public const string NoDataTitle = "No Record";
        public const string NoDataMessage = "No record was found for your search.";

        public const string SearchTitle = "Search";
        public const string SearchMessage = "Please fill in at least one search field.";

        public const string InvalidUserPassTitle = "Login Failed";
        public const string InvalidUserPassMessage = "Invalid username or password.";

        public const string ViolationSignatureTitle = "Access Denied";
        public const string ViolationSignatureMessage = "Unable to obtain a signature from the server. Please check your username and password and try again.";

        public const string ViolationDOETitle = "Account Inactive";
        public const string ViolationDOEMessage = "Your account is not active. Please contact the Department of Environment.";

        public const string InvalidBarcodeTitle = "Invalid Barcode";
        public const string InvalidBarcodeMessage = "The barcode could not be read or is not a valid label.";

        /// <summary>
        /// Asked when the offline records have not been synchronised for a while.
        /// </summary>
        public const string AutoUpdatePrompt = "Your offline records are out of date. Do you want to update them now?";

        /// <summary>
        /// These two pairs drop the Message suffix: promptQuitApp goes with promptQuitAppTitle, and
        /// promptLogoutApp with promptLogoutAppTitle; both are questions for Alert.Display with a
        /// cancel caption.
        /// </summary>
        public const string promptQuitAppTitle = "Quit";
        public const string promptQuitApp = "Do you want to quit the app?";

        public const string promptLogoutAppTitle = "Logout";
        public const string promptLogoutApp = "Do you want to log out?";
    }
}
