/*
 * A list of options under a title, with a Cancel button; returns the caption of the option
 * chosen (or "Cancel").
 */
using System;
using System.Threading.Tasks;

using Acr.UserDialogs;

namespace Shared.Settings.Panels
{
    public static class ActionSheet
    {
        public static Task<string> Display(string title, params string[] options)
        {
            return UserDialogs.Instance.ActionSheetAsync(title, Libraries.Strings.Cancel, null, null, options);
        }
    }
}
