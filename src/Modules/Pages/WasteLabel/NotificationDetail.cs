/*
 * Shows one waste notification as a read-only detail page: the constructor takes twelve strings
 * and places each one, unchanged, into its own label. The waste code is shown large in a fixed
 * header. The other eleven values are laid out as caption/value rows under three accent-coloured
 * section bars ("Data", "Waste", "Detail"), inside a ScrollView below that header. OnAppearing
 * runs after construction and puts a " - " placeholder into any value label whose text is null or
 * empty. The hardware back button is intercepted and sent to PromptBack, which pops this page.
 * Exceptions in the constructor and in each handler are caught and sent to Insights.Send, tagged
 * with the name of the place that failed.
 */
using Shared.Classes.Dependencies.Interfaces;
using System;
using Xamarin.Forms;
using Shared.Classes;
using Shared.Classes.Optimizer;
using Shared.Classes.Components;
using Shared.Models.Track;
using Shared.Modules.Tools;
using Shared.Models.WasteLabel;
using Shared.Models.Login;
using Shared.Models.Info;
using Shared.Settings.Libraries;
using Shared.Settings;
using Shared.Services;
using Styles = Shared.Settings.Styles;
using Shared.Settings.Panels;
using Shared.Services.Communication.Data;
using Shared.Services.Communication;
using Shared.Services.Communication.UI;
using Shared.Services.Logs;

namespace Shared.Modules.Pages.WasteLabel
{
    /// <summary>
    /// The page is built entirely in code. Its only lasting state is the label and layout fields
    /// that the constructor fills; OnAppearing then reads and adjusts the label fields. It has no
    /// data binding, so the values are fixed once the page is constructed.
    /// </summary>
    public class NotificationDetail : ContentPage
    {

        /// <summary>
        /// Holds the premise name passed to the constructor. In this class it is read only when the
        /// page Title is set.
        /// </summary>
        private string contPageTitle = "";

        /// <summary>
        /// Top block holding the large waste code, its caption, the background strip and a border
        /// line. It is added to Content beside the ScrollView, not inside it, so it stays in place
        /// while the rows scroll.
        /// </summary>
        private StackLayout headerLayout;

        /// <summary>
        /// Each of the first eleven is one horizontal caption/value row. allLayout stacks all of
        /// them in a fixed order, with three section bars between them.
        /// </summary>
        private StackLayout layoutPremiseID, layoutPremiseName, layoutLocID, layoutRefNo, layoutDate,
                            layoutWasteType, layoutWasteName, layoutWasteComponent, layoutSourceOfWaste, layoutQty, layoutPackageType, allLayout;

        /// <summary>
        /// Value labels, one per constructor argument. They are fields rather than locals because
        /// OnAppearing has to reach them after construction to apply the " - " placeholder.
        /// </summary>
        private cxLabel lblPremiseID, lblPremiseName, lblLocID, lblRefNo, lblDate,
                        lblWasteCode, lblWasteType, lblWasteName, lblWasteComponent, lblSourceOfWaste, lblQty, lblPackageType;

        /// <summary>
        /// Wraps allLayout so that the rows can scroll when they are taller than the space left
        /// under the header.
        /// </summary>
        private ScrollView scroll;

        /// <summary>
        /// Thin decorative strip that sits under the waste code block in the header.
        /// </summary>
        private Xamarin.Forms.Image imgBG;

        /// <summary>
        /// All twelve parameters are strings taken by position, so passing two arguments in swapped
        /// order still compiles and shows the values under the wrong captions. No value is parsed
        /// or formatted; for example, qty "12.5" is shown exactly as "12.5", and its unit comes
        /// only from the row caption.
        /// </summary>
        public NotificationDetail(string premiseid, string premisename, string locid, string refno, string dates,
                            string wastecode, string wastetype, string wastename, string wastecomponent, string sourceofwaste, string qty, string packagetype)
        {
            
            // The whole build runs in one try block, and Content is assigned as its last
            // statement. If any earlier step throws, the page keeps no content and the error is
            // only logged.
            try
            {
                contPageTitle = premisename;

                // Title uses the raw premise name. OnAppearing's placeholder logic changes only
                // the labels, so an empty premise name gives an empty title even though the
                // Premise Name row shows " - ".
                Title = contPageTitle;

                // Loads "bg_detail" through the project's optimizer Image helper. AspectFill crops
                // the picture to fill a full-width strip that requests a height of 20, and Start
                // keeps the strip pinned to the top of its slot.
                imgBG = new Xamarin.Forms.Image()
                {
                    Source = Shared.Classes.Optimizer.Image.FromFile("bg_detail"),
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 20,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                // Eleven value labels share this style: base font size, semi-bold font, black
                // text, left-aligned with StartAndExpand. The waste code label is the only one
                // styled differently.
                lblPremiseID = new cxLabel()
                {
                    Text = premiseid,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                // The premise name appears in two places, the page title and this row's value.
                lblPremiseName = new cxLabel()
                {
                    Text = premisename,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                lblLocID = new cxLabel()
                {
                    Text = locid,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                lblRefNo = new cxLabel()
                {
                    Text = refno,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                // Receives the date text exactly as passed in; no date parsing or culture
                // formatting happens here.
                lblDate = new cxLabel()
                {
                    Text = dates,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                // This is the headline value. It uses a fixed font size of 24 instead of a Styles
                // size and is centered both ways. It is the only value that appears in the header
                // rather than in a row.
                lblWasteCode = new cxLabel()
                {
                    Text = wastecode,
                    FontSize = 24,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };

                lblWasteType = new cxLabel()
                {
                    Text = wastetype,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                lblWasteName = new cxLabel()
                {
                    Text = wastename,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                lblWasteComponent = new cxLabel()
                {
                    Text = wastecomponent,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                lblSourceOfWaste = new cxLabel()
                {
                    Text = sourceofwaste,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                // Receives the quantity string as given, so non-numeric or empty input is
                // displayed as is. Empty input becomes " - " only once OnAppearing runs.
                lblQty = new cxLabel()
                {
                    Text = qty,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                lblPackageType = new cxLabel()
                {
                    Text = packagetype,
                    FontSize = Styles.Sizes.Font.Base,
                    FontFamily = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black
                };

                // From top to bottom the header holds: a top padding of 30, the waste code block,
                // the imgBG strip, and the element returned by Styles.Pages.LayoutLine.borderX
                // with white and 3. Spacing 0 lets these pieces touch each other.
                headerLayout = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 30, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = Color.White,
                    Children = {
                        new StackLayout(){
                            // The value label comes first and its "Waste Code" caption second, so
                            // the caption sits under the number. The bottom padding of 30
                            // separates this block from the image strip.
                            Spacing = 0,
                            Padding = new Thickness(0,0,0,30),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Color.White,
                            Children = {
                                    lblWasteCode,
                                    new cxLabel(){
                                        Text = "Waste Code",
                                        FontSize = Styles.Sizes.Font.Base,
                                        FontFamily = Styles.Fonts.BaseBoldSemi,
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.Start,
                                        TextColor = Color.Black
                                    }
                            }
                        },
                        imgBG,
                        Styles.Pages.LayoutLine.borderX(Color.White, 3)
                    }
                };


                // Every row below follows this pattern: a horizontal StackLayout with 10 padding
                // on each side and two child columns. The left column holds a light caption and
                // the right column holds the bold value label. Changing one row's structure does
                // not change the others, because each row repeats its own copy of the settings.
                layoutPremiseID = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children = {
                        new StackLayout() {
                            // Each column requests half the screen width. For example, a
                            // ScreenWidth of 360 makes each column request 180. The caption column
                            // uses Start and the value column uses StartAndExpand, so any spare
                            // width goes to the value side.
                            Spacing = 0,
                            Padding = new Thickness(0,0,0,0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Styles.Pages.MyDevice.ScreenWidth / 2),
                            Children = {
                                new cxLabel()
                                {
                                    // Every caption ends with " : ". Captions use the DrawerTitle
                                    // size with the light font, which sets them apart from the
                                    // semi-bold values.
                                    Text = "Premise ID : ",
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
                                lblPremiseID
                            }
                        }
                    }
                };


                // Second row of the "Data" section. It repeats the premise name that is also shown
                // in the title.
                layoutPremiseName = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Premise Name : ",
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
                                lblPremiseName
                            }
                        }
                    }
                };


                // Third row of the "Data" section, showing the location ID value.
                layoutLocID = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Location ID : ",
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
                                lblLocID
                            }
                        }
                    }
                };

                // Fourth row of the "Data" section, showing the reference number.
                layoutRefNo = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Reference No : ",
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
                                lblRefNo
                            }
                        }
                    }
                };


                // Last row of the "Data" section. After it, allLayout places the "Waste" section
                // bar.
                layoutDate = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Date : ",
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
                                lblDate
                            }
                        }
                    }
                };


                // First row of the "Waste" section. The waste code that belongs to this record is
                // shown only in the header, not as a row here.
                layoutWasteType = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Waste Type : ",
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
                                lblWasteType
                            }
                        }
                    }
                };

                // Second row of the "Waste" section, showing the waste name.
                layoutWasteName = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Waste Name : ",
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
                                lblWasteName
                            }
                        }
                    }
                };

                // Last row of the "Waste" section. After it comes the "Detail" section bar.
                layoutWasteComponent = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Waste Component : ",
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
                                lblWasteComponent
                            }
                        }
                    }
                };

                // First row of the "Detail" section, showing the source of waste.
                layoutSourceOfWaste = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Source of Waste : ",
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
                                lblSourceOfWaste
                            }
                        }
                    }
                };

                layoutQty = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    // The unit lives only in this caption text. The value label
                                    // shows whatever string was passed, with no conversion.
                                    Text = "Quantity(MT/Month) : ",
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
                                lblQty
                            }
                        }
                    }
                };

                // Last row on the page, closing the "Detail" section.
                layoutPackageType = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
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
                                    Text = "Package Type : ",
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
                                lblPackageType
                            }
                        }
                    }
                };

                // The order of the children defines the on-screen order: "Data" bar, premise ID,
                // premise name, location ID, reference number, date, "Waste" bar, waste type,
                // waste name, waste component, "Detail" bar, source of waste, quantity, package
                // type. Spacing 1 leaves a 1-unit gap between each pair of children.
                allLayout = new StackLayout()
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children = {
                            new StackLayout() {
                                // Section bar: accent background, white semi-bold text and a
                                // 10-unit left inset, so its title lines up with the row captions,
                                // which also use a padding of 10.
                                Spacing = 0,
                                Padding = new Thickness(10, 0, 0, 0),
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Styles.Colors.Background.Accent,
                                Children = {
                                    new cxLabel()
                                    {
                                        Text = "Data",
                                        FontSize = Styles.Sizes.Font.DrawerTitle,
                                        FontFamily = Styles.Fonts.BaseBoldSemi,
                                        HorizontalOptions = LayoutOptions.Start,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        TextColor = Color.White
                                    }
                                }
                            },
                            layoutPremiseID,
                            layoutPremiseName,
                            layoutLocID,
                            layoutRefNo,
                            layoutDate,
                            new StackLayout() {
                                Spacing = 0,
                                Padding = new Thickness(10, 0, 0, 0),
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Styles.Colors.Background.Accent,
                                Children = {
                                    new cxLabel()
                                    {
                                        // Header bar for the waste description rows.
                                        Text = "Waste",
                                        FontSize = Styles.Sizes.Font.DrawerTitle,
                                        FontFamily = Styles.Fonts.BaseBoldSemi,
                                        HorizontalOptions = LayoutOptions.Start,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        TextColor = Color.White
                                    }
                                }
                            },
                            layoutWasteType,
                            layoutWasteName,
                            layoutWasteComponent,
                            new StackLayout() {
                                Spacing = 0,
                                Padding = new Thickness(10, 0, 0, 0),
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Styles.Colors.Background.Accent,
                                Children = {
                                    new cxLabel()
                                    {
                                        // Header bar for the last three rows: source, quantity and
                                        // package type.
                                        Text = "Detail",
                                        FontSize = Styles.Sizes.Font.DrawerTitle,
                                        FontFamily = Styles.Fonts.BaseBoldSemi,
                                        HorizontalOptions = LayoutOptions.Start,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        TextColor = Color.White
                                    }
                                }
                            },
                            layoutSourceOfWaste,
                            layoutQty,
                            layoutPackageType
                            }
                };

                // The inner StackLayout has the accent background and only one child, allLayout.
                // Scrolling therefore moves all section bars and rows together, while the header
                // outside stays fixed.
                scroll = new ScrollView()
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Content = new StackLayout()
                    {
                        Spacing = 0,
                        Padding = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Styles.Colors.Background.Accent,
                        Children = {
                                allLayout
                            }
                    }
                };

                // The page root stacks the fixed header above the scrolling area. Because it is
                // assigned last, it happens only after every label and row has been built without
                // error.
                Content = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children = {
                            headerLayout,
                            scroll
                    }
                };
            }
            catch (Exception ex)
            {
                // Reports the failure under the tag "Layout" and swallows it, so constructing the
                // page never throws to the code that creates it.
                Insights.Send("Layout", ex);
            }

        }

        /// <summary>
        /// Xamarin.Forms calls this each time the page becomes visible, not only the first time.
        /// The replacement is permanent, so later calls find " - " and leave it alone.
        /// </summary>
        protected override void OnAppearing()
        {
            // Each label is checked on its own. A failure is logged under "OnAppearing", and any
            // labels after the failing one keep their original text.
            try
            {

                // Only null and the empty string get the placeholder. Whitespace passes the test:
                // a value of "  " stays as two spaces and is shown blank, while "" becomes " - ".
                if (lblPremiseID.Text == null || lblPremiseID.Text == "")
                {
                    lblPremiseID.Text = " - ";
                }

                // The title was already set from the same raw value in the constructor and is not
                // updated here.
                if (lblPremiseName.Text == null || lblPremiseName.Text == "")
                {
                    lblPremiseName.Text = " - ";
                }

                if (lblLocID.Text == null || lblLocID.Text == "")
                {
                    lblLocID.Text = " - ";
                }

                if (lblRefNo.Text == null || lblRefNo.Text == "")
                {
                    lblRefNo.Text = " - ";
                }

                // A date passed as null or "" shows " - " in the row.
                if (lblDate.Text == null || lblDate.Text == "")
                {
                    lblDate.Text = " - ";
                }

                // The placeholder also applies to the large centered waste code in the header, so
                // an empty code appears there as a 24-size " - ".
                if (lblWasteCode.Text == null || lblWasteCode.Text == "")
                {
                    lblWasteCode.Text = " - ";
                }

                if (lblWasteType.Text == null || lblWasteType.Text == "")
                {
                    lblWasteType.Text = " - ";
                }

                if (lblWasteName.Text == null || lblWasteName.Text == "")
                {
                    lblWasteName.Text = " - ";
                }

                if (lblWasteComponent.Text == null || lblWasteComponent.Text == "")
                {
                    lblWasteComponent.Text = " - ";
                }

                // Same rule for the first row of the "Detail" section.
                if (lblSourceOfWaste.Text == null || lblSourceOfWaste.Text == "")
                {
                    lblSourceOfWaste.Text = " - ";
                }

                // An empty quantity shows " - " after the "Quantity(MT/Month)" caption, not zero.
                if (lblQty.Text == null || lblQty.Text == "")
                {
                    lblQty.Text = " - ";
                }

                // Last check; after it, every value label has non-empty text.
                if (lblPackageType.Text == null || lblPackageType.Text == "")
                {
                    lblPackageType.Text = " - ";
                }

            }
            catch (Exception ex)
            {
                // Logged under the tag "OnAppearing" and swallowed, so the page still shows even
                // if normalizing the labels fails.
                Insights.Send("OnAppearing", ex);
            }
        }

        /// <summary>
        /// Intercepts the hardware back button so that leaving the page goes through PromptBack.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // PromptBack is async void, so this call returns at its first await, before the pop
            // has finished.
            PromptBack();
            // Returning true tells Xamarin.Forms the press has been handled, so the default back
            // behaviour does not run in addition to PromptBack and pop a second time.
            return true;
        }

        /// <summary>
        /// Asks the user whether to quit the app. It awaits the yes/no result from Alert.Display,
        /// using the prompt strings from Strings and "Yes"/"No" as button labels.
        /// </summary>
        async void PromptQuit()
        {
            // As an async void method, any exception not caught here could not be observed by a
            // caller, so the whole body is wrapped in try/catch.
            try
            {

                bool confirmed = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");
                // Choosing "No", or dismissing the prompt so that false is returned, leaves the
                // app running and does nothing else.
                if (confirmed)
                {
                    // Closing is attempted only on Android. On other platforms a confirmed prompt
                    // has no effect.
                    if (Device.OS == TargetPlatform.Android)
                    {
                        // Resolves the platform's IGadget implementation through DependencyService
                        // and asks it to close the app.
                        DependencyService.Get<IGadget>().Close_App();
                    }
                }

            }
            catch (Exception ex)
            {
                // Logged under the tag "PromptQuit" and swallowed.
                Insights.Send("PromptQuit", ex);
            }
        }


        /// <summary>
        /// Leaves this page by popping it off the navigation stack. It is async void so that it can
        /// be started from the synchronous OnBackButtonPressed.
        /// </summary>
        async void PromptBack()
        {
            try
            {
                // This works only when the page was pushed onto a NavigationPage stack. Any
                // exception thrown by the pop is caught below.
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                // Logged under the tag "PromptBack" and swallowed, so a failed pop leaves the user
                // on this page instead of crashing the app.
                Insights.Send("PromptBack", ex);
            }
        }

    }
}
