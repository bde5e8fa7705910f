/*
 * The drawer's menu entries: one list, shared by the drawer page (which shows it) and RootPage
 * (which opens data[0] at start and marks the entry shown as selected).
 */
using System;

namespace Shared.Classes.Components.ListViews.Drawer
{
    public static class Main
    {
        public static Shared.Modules.DataSources.Drawer.MainDrawer data { get; } = new Shared.Modules.DataSources.Drawer.MainDrawer();
    }
}
