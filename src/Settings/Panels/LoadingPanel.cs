/*
 * The loading indicator that covers the screen while a request runs: Show() or Show(true) puts
 * it up, Show(false) takes it down.
 */
using System;

using Acr.UserDialogs;

namespace Shared.Settings.Panels
{
    public static class LoadingPanel
    {
        public static void Show(bool show = true)
        {
            if (show)
                UserDialogs.Instance.ShowLoading();
            else
                UserDialogs.Instance.HideLoading();
        }
    }
}
