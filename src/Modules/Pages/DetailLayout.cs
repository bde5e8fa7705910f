/*
 * Builds the views of a read-only detail page from plain strings. A page stacks Section bands,
 * caption/value Rows and separating Lines into one StackLayout per group, then passes a Header and
 * those groups to Content. Content puts the header above a scroll view holding the groups in the
 * order given, so the header stays in place while the groups scroll. Only values pass through
 * ValueText; captions and titles appear exactly as passed. Header, Section, Row and Content create
 * new views on every call, so nothing is shared between pages.
 */
using System;
using Xamarin.Forms;
using Styles = Shared.Settings.Styles;
using Shared.Classes.Components;

namespace Shared.Modules.Pages
{
    /// <summary>
    /// The pieces of a detail page, in the look of LicenseInfoDetail and NotificationDetail: a
    /// header with one value in large type over its caption, accent bands that head groups of rows,
    /// caption/value rows split down the middle of the screen, and thin accent lines between rows.
    /// An empty value shows as " - ".
    /// </summary>
    internal static class DetailLayout
    {
        /// <summary>
        /// Null, empty and whitespace-only values all become " - "; anything else is returned
        /// untouched, surrounding spaces included, so " A " stays " A ".
        /// </summary>
        public static string ValueText(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? " - " : value;
        }

        /// <summary>
        /// Stacks three parts on white: a padded block with the value over its caption, a strip 20
        /// high showing the bg_detail image with AspectFill, so it is cropped rather than
        /// stretched, and a white borderX line of 3.
        /// </summary>
        public static StackLayout Header(string value, string caption)
        {
            return new StackLayout()
            {
                Spacing = 0,
                Padding = new Thickness(0, 30, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                Children = {
                    new StackLayout(){
                        // This bottom padding of 30, with the outer 30 on top, keeps the text
                        // clear of the image strip below.
                        Spacing = 0,
                        Padding = new Thickness(0,0,0,30),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        BackgroundColor = Color.White,
                        Children = {
                            new cxLabel()
                            {
                                // Passes through ValueText, so a missing value shows " - " in the
                                // large type; the caption under it is shown as passed.
                                Text = ValueText(value),
                                FontSize = 24,
                                FontFamily = Styles.Fonts.BaseBoldSemi,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                TextColor = Color.Black
                            },
                            new cxLabel()
                            {
                                Text = caption,
                                FontSize = Styles.Sizes.Font.Base,
                                FontFamily = Styles.Fonts.BaseBoldSemi,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.Start,
                                TextColor = Color.Black
                            }
                        }
                    },
                    new Xamarin.Forms.Image()
                    {
                        Source = Shared.Classes.Optimizer.Image.FromFile("bg_detail"),
                        Aspect = Aspect.AspectFill,
                        HeightRequest = 20,
                        VerticalOptions = LayoutOptions.Start,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    },
                    Styles.Pages.LayoutLine.borderX(Color.White, 3)
                }
            };
        }

        /// <summary>
        /// A band on the accent colour with the title in white, indented 10 from the left, used to
        /// head each group; the title is not replaced when empty.
        /// </summary>
        public static StackLayout Section(string title)
        {
            return new StackLayout()
            {
                Spacing = 0,
                Padding = new Thickness(10, 5, 0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Styles.Colors.Background.Accent,
                Children = {
                    new cxLabel()
                    {
                        Text = title,
                        FontSize = Styles.Sizes.Font.DrawerTitle,
                        FontFamily = Styles.Fonts.BaseBoldSemi,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.White
                    }
                }
            };
        }

        /// <summary>
        /// Two columns side by side, each asking for half the screen width, so every value starts
        /// at the same x whatever the caption's length: with a ScreenWidth of 360 each column asks
        /// for 180, and after the row's left padding of 10 each value asks to start at 190.
        /// </summary>
        public static StackLayout Row(string caption, string value)
        {
            return new StackLayout()
            {
                Spacing = 0,
                Padding = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                Children = {
                    new StackLayout() {
                        Spacing = 0,
                        Padding = new Thickness(0,0,0,0),
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = (Styles.Pages.MyDevice.ScreenWidth / 2),
                        Children = {
                            new cxLabel()
                            {
                                // The caption is shown as passed, in the light font, against the
                                // value's semi-bold.
                                Text = caption,
                                FontSize = Styles.Sizes.Font.DrawerTitle,
                                FontFamily = Styles.Fonts.BaseLight,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Start,
                                TextColor = Color.Black
                            }
                        }
                    },
                    new StackLayout() {
                        Spacing = 0,
                        Padding = new Thickness(0,0,0,0),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = (Styles.Pages.MyDevice.ScreenWidth / 2),
                        Children = {
                            new cxLabel()
                            {
                                // The value goes through ValueText, so an empty field still fills
                                // its row with " - ".
                                Text = ValueText(value),
                                FontSize = Styles.Sizes.Font.Base,
                                FontFamily = Styles.Fonts.BaseBoldSemi,
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                TextColor = Color.Black
                            }
                        }
                    }
                }
            };
        }

        /// <summary>The page's content: the header, and under it the groups of rows in a scroll view.</summary>
        public static StackLayout Content(View header, params View[] groups)
        {
            // Each group becomes a child of this body in the order passed; with no groups the
            // scroll view is simply empty, while an explicit null array makes the foreach throw.
            var body = new StackLayout()
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
            foreach (var group in groups)
                body.Children.Add(group);

            // The header sits outside the ScrollView, so it stays on screen while only the body
            // scrolls.
            return new StackLayout()
            {
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Children = {
                    header,
                    new ScrollView()
                    {
                        Padding = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.White,
                        Content = body
                    }
                }
            };
        }

        /// <summary>
        /// The separator between rows: borderX with the accent colour and 1, where Header uses
        /// white and 3.
        /// </summary>
        public static View Line()
        {
            return Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1);
        }
    }
}
