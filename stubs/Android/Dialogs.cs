// Stand-in for the phone's dialog windows and loading panel: what Acr.UserDialogs shows, drawn by the
// text screen over the page (newest on top) and answered there by `tap <button>` or `back`.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android
{
    static class Dialogs
    {
        static readonly List<Dialog> open = new List<Dialog>();
        static volatile bool loading;

        public sealed class Dialog
        {
            internal readonly TaskCompletionSource<string> Answer = new TaskCompletionSource<string>();

            public Dialog(bool sheet, string title, string message, string[] buttons, string cancel)
            {
                Sheet = sheet;
                Title = title;
                Message = message;
                Buttons = buttons;
                Cancel = cancel;
            }

            /// <summary>An action sheet (a list of options) rather than an alert.</summary>
            public bool Sheet { get; }

            public string Title { get; }

            public string Message { get; }

            public string[] Buttons { get; }

            /// <summary>What `back` answers.</summary>
            public string Cancel { get; }
        }

        /// <summary>The loading panel is shown.</summary>
        public static bool Loading
        {
            get { return loading; }
            set { loading = value; }
        }

        /// <summary>The open dialogs, oldest first.</summary>
        public static Dialog[] Open
        {
            get { lock (open) return open.ToArray(); }
        }

        /// <summary>Shows the dialog until a button answers it (or the token cancels it): the button's text.</summary>
        public static Task<string> Show(Dialog dialog, CancellationToken? cancelToken)
        {
            lock (open) open.Add(dialog);
            cancelToken?.Register(() =>
            {
                if (Close(dialog)) dialog.Answer.TrySetCanceled();
            });
            return dialog.Answer.Task;
        }

        public static void Answer(Dialog dialog, string button)
        {
            if (Close(dialog)) dialog.Answer.TrySetResult(button);
        }

        /// <summary>A new app run starts with no dialog and no loading panel.</summary>
        public static void Clear()
        {
            lock (open) open.Clear();
            loading = false;
        }

        static bool Close(Dialog dialog)
        {
            lock (open) return open.Remove(dialog);
        }
    }
}
