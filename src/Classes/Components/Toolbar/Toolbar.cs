/*
 * Toolbar items for the pages' title bars: Primary gives an item shown in the bar itself, with its
 * text, icon file and the command that a tap runs.
 */
using System;

using Xamarin.Forms;

namespace Shared.Classes.Components.Toolbar
{
    public static class Toolbar
    {
        public static ToolbarItem Primary(string text, string icon, Command command)
        {
            return new ToolbarItem
            {
                Text = text,
                IconImageSource = icon,
                Order = ToolbarItemOrder.Primary,
                Command = command
            };
        }
    }
}
