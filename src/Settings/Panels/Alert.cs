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
                return MainThread.Run(() => UserDialogs.Instance.ConfirmAsync(message, title, accept, cancel));

            return MainThread.Run(async () =>
            {
                await UserDialogs.Instance.AlertAsync(message, title, accept);
                return true;
            });
        }
    }
}
