/*
 * Builds the whole drawer in its constructor and hands back its live pieces through public
 * properties, so the owning page can set the two name labels and attach a handler to Logout after
 * construction. Top to bottom, the content stacks an accent header with the name and a "STATE : "
 * line, the menu list, a thin accent line and the gray Logout strip. The menu entries come from
 * one shared static list, so every instance shows the same items. Any exception while building is
 * reported under "Layout" and swallowed, leaving a page that may lack some pieces.
 */
using System;
using Xamarin.Forms;
using Shared.Classes.Components;
using Shared.Classes.Components.ListViews;
using Shared.Services.Logs;
using Shared.Settings.Styles;

namespace Shared.Modules.Pages.Drawer
{
    /// <summary>
    /// The drawer of RootPage: the signed-in officer's name and state on top, the menu of pages
    /// (the shared list ListViews.Drawer.Main.data), and Logout at the bottom. RootPage fills in the
    /// names, handles a menu choice and puts the tap handler on Logout.
    /// </summary>
    public class MainDrawer : ContentPage
    {
        /// <summary>
        /// Created as a DataList given the drawer's template type, with row separators turned off.
        /// </summary>
        public ListView Menu { get; set; }
        /// <summary>
        /// Both labels start with empty text and are only written from outside; this class never
        /// sets them again.
        /// </summary>
        public Label profileName { get; set; }
        public Label stateName { get; set; }
        /// <summary>
        /// Typed as View, so the owner adds a tap gesture recognizer to it; a StackLayout raises no
        /// tap event of its own.
        /// </summary>
        public View Logout { get; set; }

        public MainDrawer()
        {
            // If a step throws, the later steps are skipped, so properties assigned after that
            // point stay null and Content may never be set.
            try
            {
                Title = "Menu";
                BackgroundColor = Color.White;

                profileName = new cxLabel
                {
                    Text = "",
                    FontFamily = Fonts.BaseBoldSemi,
                    FontSize = Sizes.Font.Base,
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };

                stateName = new cxLabel
                {
                    Text = "",
                    FontFamily = Fonts.BaseLight,
                    FontSize = Sizes.Font.DrawerTitle,
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };

                // The name sits on its own line; the state label shares a horizontal row with a
                // fixed "STATE : " caption, so only the state value changes.
                StackLayout headerLayout = new StackLayout
                {
                    Spacing = 5,
                    Padding = new Thickness(15, 30, 15, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Colors.Background.Accent,
                    Children = {
                        profileName,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Spacing = 0,
                            Children = {
                                new cxLabel { Text = "STATE : ", FontFamily = Fonts.BaseLight, FontSize = Sizes.Font.DrawerTitle, TextColor = Color.White },
                                stateName
                            }
                        }
                    }
                };

                Menu = new DataList(typeof(DataTemplates.Drawer.MainDrawer))
                {
                    ItemsSource = Classes.Components.ListViews.Drawer.Main.data,
                    SeparatorVisibility = SeparatorVisibility.None
                };

                // A gray strip holding a single "Logout" label; it gets no handler here.
                Logout = new StackLayout
                {
                    Padding = new Thickness(25, 15, 10, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = Colors.Background.GrayLight,
                    Children = {
                        new cxLabel
                        {
                            Text = "Logout",
                            FontFamily = Fonts.BaseBoldSemi,
                            FontSize = Sizes.Font.Base,
                            TextColor = Colors.Font.Base,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Center
                        }
                    }
                };

                // The order of Children is the on-screen order: header, menu, a 1-high accent
                // line, then Logout.
                Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children = {
                        headerLayout,
                        Menu,
                        Settings.Styles.Pages.LayoutLine.borderX(Colors.Background.Accent, 1),
                        Logout
                    }
                };
            }
            catch (Exception ex)
            {
                // Reported and swallowed, so creating the drawer never throws to its caller.
                Insights.Send("Layout", ex);
            }
        }
    }
}
