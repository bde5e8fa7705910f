// Stand-in for Acr.UserDialogs: alerts, confirmations, action sheets and the loading panel, shown as
// the phone's dialogs (Android.Dialogs) on the text screen and answered there.
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Gradient,
        Clear,
        None
    }

    /// <summary>
    /// Acr.UserDialogs' interface also has prompts, toasts and other dialogs; only these five
    /// members are declared here.
    /// </summary>
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new PhoneDialogs();

        /// <summary>Binds the dialogs to the activity; the text screen needs nothing from it.</summary>
        public static void Init(Activity activity)
        {
        }
    }

    sealed class PhoneDialogs : IUserDialogs
    {
        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            okText = okText ?? "OK";
            return Dialogs.Show(new Dialogs.Dialog(false, title, message, new[] { okText }, okText), cancelToken);
        }

        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            okText = okText ?? "OK";
            cancelText = cancelText ?? "Cancel";
            var dialog = new Dialogs.Dialog(false, title, message, new[] { okText, cancelText }, cancelText);
            return await Dialogs.Show(dialog, cancelToken) == okText;
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var options = new System.Collections.Generic.List<string>(buttons);
            if (destructive != null) options.Add(destructive);
            if (cancel != null) options.Add(cancel);
            return Dialogs.Show(new Dialogs.Dialog(true, title, null, options.ToArray(), cancel), cancelToken);
        }

        /// <summary>
        /// The title and mask type are ignored and nothing is drawn: this stub only raises the
        /// Dialogs.Loading flag, whereas Acr.UserDialogs shows a loading dialog with the given
        /// title.
        /// </summary>
        public void ShowLoading(string title = null, MaskType? maskType = null) => Dialogs.Loading = true;

        public void HideLoading() => Dialogs.Loading = false;
    }
}
