/*
 * A message dialog. With a cancel caption it asks a question and returns the answer (true for
 * accept); without one it shows the message with a single button and returns true once dismissed.
 */
using System;
using System.Threading.Tasks;

using Acr.UserDialogs;

namespace Shared.Settings.Panels
{
    public static class Alert
    {
        public static Task<bool> Display(string message, string title, string accept = "OK", string cancel = null)
        {
            if (cancel != null)
                return UserDialogs.Instance.ConfirmAsync(message, title, accept, cancel);

            return Dismissed(UserDialogs.Instance.AlertAsync(message, title, accept));
        }

        static async Task<bool> Dismissed(Task alert)
        {
            await alert;
            return true;
        }
    }
}
