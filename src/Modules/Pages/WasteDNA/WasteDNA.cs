/*
 * Shows a page where a scanned pipe-delimited barcode fills a consignment summary: date, CN
 * number, generator name, waste code, waste name, receiver ID and receiver address. Tapping the CN
 * row, once it is filled, runs ListConsignment, which stores the first consignment row in the cont
 * fields and then calls ListGenerator; that method adds generator details and opens
 * ConsignmentNote. Tapping the receiver row runs GetReceiver, which collects the receiver's
 * details, joining multi-licence values with "|", and opens PremiseSearchDetail. The " - "
 * placeholder is shared state: fields and labels start with it, and each tap handler acts only
 * once its label holds something else. Back presses are intercepted to ask whether to quit the
 * app.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using Shared.Classes.Cache;
using Shared.Classes.Components;
using Shared.Classes.Components.ActivityLog;
using Shared.Classes.Connectors;
using Shared.Classes.Dependencies.Interfaces;
using Shared.External.Plugins.Contents;
using Shared.Modules.Connectors.API.WCF;
using Shared.Modules.Pages.Premise;
using Shared.Modules.ScanHistory;
using Shared.Services;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Settings;
using Shared.Settings.Libraries;
using Shared.Settings.Panels;
using Shared.Settings.Styles;
using Shared.Settings.Styles.Bases;
using ZXing.Mobile;

namespace Shared.Modules.Pages.WasteDNA
{
    /// <summary>
    /// A single page that owns its whole view tree and the lookup results, with no bindings. Every
    /// label text is copied once from a field in the constructor, or written directly by StartScan.
    /// Later changes to the fields never reach the labels on their own.
    /// </summary>
    public class WasteDNA : ContentPage
    {
        ScrollView scroll;
        /// <summary>
        /// Row containers for each label/value pair, plus the outer stacks. lblReceiverID and
        /// CNNoLayout also carry tap recognizers, so the whole row is tappable, not just the value
        /// text.
        /// </summary>
        StackLayout wasteCodeLayout, CNNoLayout, headerLayout, lblDate, lblWasteName, lblGeneratorName, lblReceiverID, lblReceiverAddress, allLayout;
        StackLayout footerLayout;
        /// <summary>
        /// Value labels on the right-hand side of each row. StartScan overwrites their Text, and
        /// the tap handlers read txtCNNo, txtGeneratorName and txtReceiverID back as request
        /// parameters.
        /// </summary>
        cxLabel txtCNNo, txtDate, txtWasteCode, txtWasteName, txtGeneratorName, txtReceiverID, txtReceiverAddress;
        /// <summary>
        /// btnScan is an image, not a Button; it responds only through the TapGestureRecognizer
        /// added at the end of the constructor.
        /// </summary>
        Image imgBG, btnScan;
        /// <summary>
        /// peakLayout is an AbsoluteLayout so that wasteCodeLayout can be stretched over its full
        /// bounds.
        /// </summary>
        AbsoluteLayout peakLayout;
        /// <summary>
        /// Credentials are fetched again from cxCache on every tap and kept here. The handlers pass
        /// their Signature and AppKey straight on to the lookup methods.
        /// </summary>
        IAccessCredential uc;
        /// <summary>
        /// The cont* values are consignment and generator details. ListConsignment and
        /// ListGenerator fill them and pass them to ConsignmentNote. The second group holds
        /// receiver details for PremiseSearchDetail. All start as " - ", which is what the next
        /// page shows for anything the lookup leaves empty.
        /// </summary>
        string contCNNo, contTransType, contSerialNo, contRefNo, contDate, contTotalQty, contLocationDetail, contAddress, contState, contCountry, contPIC, contTelNo, contFaxNo, contMobileNo, contEmail, 
        ID, Name, address, licenseNo, typeOfLicense, wasteGroup, telNo, faxNo, expiredDate, postalCode, state;
        /// <summary>
        /// Per-licence values, used only when the receiver lookup returns more than one row with
        /// the scanned ID. GetReceiver replaces each array wholesale, so the initial length of
        /// three is not a limit.
        /// </summary>
        string[] arrLicenseNo, arrWasteGroup, arrExpiredDate, arrLicenseType;

        /// <summary>
        /// Builds the whole page at construction. OnAppearing does nothing, so nothing is refreshed
        /// when the page is shown again.
        /// </summary>
        public WasteDNA()
        { contCNNo = " - ";
            contTransType = " - ";
            contSerialNo = " - ";
            contRefNo = " - ";
            contDate = " - ";
            contTotalQty = " - ";
            contLocationDetail = " - ";
            contAddress = " - ";
            contState = " - ";
            contCountry = " - ";
            contPIC = " - ";
            contTelNo = " - ";
            contFaxNo = " - ";
            contMobileNo = " - ";
            contEmail = " - ";

            ID = " - ";
            Name = " - ";
            address = " - ";
            licenseNo = " - ";
            typeOfLicense = " - ";
            wasteGroup = " - ";
            telNo = " - ";
            faxNo = " - ";
            expiredDate = " - ";
            postalCode = " - ";
            state = " - ";
            // Three empty slots. GetReceiver swaps in arrays of whatever size its query returns.
            arrLicenseNo = new string[3];
            arrWasteGroup = new string[3];
            arrExpiredDate = new string[3];
            arrLicenseType = new string[3];
            // Everything from here on, including wiring the tap handlers, sits in one try. An
            // exception is only logged under "Layout", and any step after the failing one is not
            // run.
            try
            {
                Title = "Waste DNA";

                peakLayout = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Color.Transparent
                };
                
                // A thin decorative strip, 20 units high, placed last in headerLayout under the
                // hint text.
                imgBG = new Image()
                {
                    Source = Shared.Classes.Optimizer.Image.FromFile("bg_detail"),
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 20,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                // A 60x60 tap target. It is later overlaid on the receiver ID row through
                // absoluteLayoutReceiver rather than placed in a stack.
                btnScan = new Image()
                {
                    HeightRequest = 60,
                    WidthRequest = 60,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Source = Shared.Classes.Optimizer.Image.FromFile("ic_Scan")
                };

                // Blue text marks this value as tappable; tapCNNo is attached to it below.
                // txtReceiverID uses the same colour for the same reason.
                txtCNNo = new cxLabel()
                {
                    Text = contCNNo,                
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Blue,
                };

                txtDate = new cxLabel()
                {
                    Text = contDate,
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                // Shown large in the header. It starts from contTransType, but StartScan writes
                // the barcode's fourth part here, not a transaction type.
                txtWasteCode = new cxLabel()
                {
                    Text = contTransType,
                    FontSize = 26,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                // Starts from contSerialNo only as a placeholder copy. StartScan replaces it with
                // the barcode's fifth part.
                txtWasteName = new cxLabel()
                {
                    Text = contSerialNo,
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                // Holds the barcode's third part after a scan. The CN tap handler passes this text
                // as premiseName, and ListGenerator later forwards it to ConsignmentNote.
                txtGeneratorName = new cxLabel()
                {
                    Text = contRefNo,
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                txtReceiverID = new cxLabel()
                {
                    Text = ID,
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Blue,
                };

                // Starts from Name only to show " - ". After a scan it holds the barcode's seventh
                // part, the receiver address text.
                txtReceiverAddress = new cxLabel()
                {
                    Text = Name,
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                };

                // Header card: the large waste code above a fixed caption. Its top padding of 30
                // gives the code room in the header.
                wasteCodeLayout = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 30, 10, 20),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        txtWasteCode,
                        new cxLabel { Text = "Waste Code", FontSize = Sizes.Font.Base, FontFamily = Fonts.BaseBoldSemi, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Start, TextColor = Color.Black}
                    }
                };

                // With flags All, the bounds (0, 0, 1.0, 1.0) are proportions, so the card fills
                // peakLayout at any size.
                AbsoluteLayout.SetLayoutFlags(wasteCodeLayout, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(wasteCodeLayout, new Rectangle(0, 0, 1.0, 1.0));

                peakLayout.Children.Add(wasteCodeLayout);

                // Header order is fixed: the waste code card, then the right-aligned scan hint,
                // then the background strip.
                headerLayout = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        peakLayout,
                        new StackLayout() {HorizontalOptions = LayoutOptions.End,VerticalOptions=LayoutOptions.End,Spacing = 0,Padding = new Thickness(0, 0, 10, 10), Children =
                        {
                            new Label(){ FontAttributes = FontAttributes.Italic ,Text="Press the yellow button to start scan",FontSize=12,FontFamily = Fonts.BaseBoldSemi, HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.End, TextColor = Color.Gray}
                        } },
                        imgBG
                    }
                };

                // Each detail row is a horizontal stack of two columns. Each column requests half
                // the screen width, so labels and values line up across the rows.
                CNNoLayout = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            // The caption column. Its Start option keeps it at its requested
                            // width, while the value column uses StartAndExpand to take any
                            // leftover space.
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                new cxLabel {Text = "CN No : ",FontSize=Sizes.Font.DrawerTitle,FontFamily = Fonts.BaseLight, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black}
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                txtCNNo
                            }
                        }
                    }
                };

                // Same two-column pattern as CNNoLayout. The date value is filled only by
                // StartScan.
                lblDate = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                new cxLabel {Text = "Date : ",FontSize=Sizes.Font.DrawerTitle,FontFamily = Fonts.BaseLight, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black}
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                txtDate
                            }
                        }
                    }
                };

                lblWasteName = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                new cxLabel {Text = "Waste Name : ",FontSize=Sizes.Font.DrawerTitle,FontFamily = Fonts.BaseLight, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black}
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                txtWasteName
                            }
                        }
                    }
                };

                // The "Name" row under the Generator heading shows txtGeneratorName.
                lblGeneratorName = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                new cxLabel {Text = "Name : ",FontSize=Sizes.Font.DrawerTitle,FontFamily = Fonts.BaseLight, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black}
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                txtGeneratorName
                            }
                        }
                    }
                };

                // The receiver ID row. It is not added to allLayout directly; it sits inside
                // absoluteLayoutReceiver so that btnScan can float over it.
                lblReceiverID = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                new cxLabel {Text = "ID : ",FontSize=Sizes.Font.DrawerTitle,FontFamily = Fonts.BaseLight, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black}
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                txtReceiverID
                            }
                        }
                    }
                };

                lblReceiverAddress = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                new cxLabel {Text = "Address : ",FontSize=Sizes.Font.DrawerTitle,FontFamily = Fonts.BaseLight, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.Black}
                            }
                        },
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            WidthRequest = (Shared.Settings.Styles.Pages.MyDevice.ScreenWidth/2),
                            Children =
                            {
                                txtReceiverAddress
                            }
                        }
                    }
                };

                // Stacks the receiver ID row and the scan image in the same space. The bounds set
                // just below size and place each child.
                var absoluteLayoutReceiver = new AbsoluteLayout
                {
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(0, 0, 0, 0),
                    Children = {
                        lblReceiverID,
                        btnScan,
                    },
                };

                // Stretches the row to fill the whole AbsoluteLayout, so the overlay takes the
                // row's height.
                AbsoluteLayout.SetLayoutFlags(lblReceiverID, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(lblReceiverID, new Rectangle(0, 0, 1.0, 1.0));

                // Only the position is proportional. The image keeps its 60x60 request, and x =
                // .97 with y = .5 puts it near the right edge, vertically centred on the row.
                AbsoluteLayout.SetLayoutFlags(btnScan, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(btnScan, new Rectangle(.97, .5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                // The content body. Spacing 1 over the accent background shows a thin accent line
                // between the white rows. The accent-coloured stacks act as section headings:
                // Waste DNA, Generator, Receiver Info.
                allLayout = new StackLayout()
                {
                    Spacing = 1,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Shared.Settings.Styles.Colors.Background.Accent,
                    Children =
                    {
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(10, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Shared.Settings.Styles.Colors.Background.Accent,
                            Children =
                            {
                                new cxLabel { Text = "Waste DNA", FontSize = Sizes.Font.DrawerTitle, FontFamily = Fonts.BaseBoldSemi, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White }
                            }
                        },
                        CNNoLayout,
                        lblDate,
                        lblWasteName,
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(10, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Shared.Settings.Styles.Colors.Background.Accent,
                            Children =
                            {
                                new cxLabel { Text = "Generator", FontSize = Sizes.Font.DrawerTitle, FontFamily = Fonts.BaseBoldSemi, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White }
                            }
                        },
                        lblGeneratorName,
                        new StackLayout()
                        {
                            Spacing = 0,
                            Padding = new Thickness(10, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Shared.Settings.Styles.Colors.Background.Accent,
                            Children =
                            {
                                new cxLabel { Text = "Receiver Info", FontSize = Sizes.Font.DrawerTitle, FontFamily = Fonts.BaseBoldSemi, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White }
                            }
                        },
                        absoluteLayoutReceiver,				
                        lblReceiverAddress,
                    }
                };                

                // The detail list scrolls; the header above it stays fixed.
                scroll = new ScrollView()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = Color.White,
                    Content = new StackLayout()
                    {
                        Spacing = 0,
                        Padding = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Shared.Settings.Styles.Colors.Background.Accent,
                        Children =
                        {
                            allLayout,
                        }
                    }
                };

                // A wrapper whose only child is the scroll view. It gives the scroll area a
                // FillAndExpand slot under the header.
                footerLayout = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        scroll

                    }
                };


                // The final page tree, header above scroll area. Every other view must be built
                // before this assignment.
                Content = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 5, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Children =
                    {
                        headerLayout,
                        footerLayout,
                    }
                };

                // Scanning starts only from the image tap. No scan runs when the page appears.
                TapGestureRecognizer tapScan = new TapGestureRecognizer();
                tapScan.Tapped += (s, e) => {
                    StartScan();
                    };
                btnScan.GestureRecognizers.Add(tapScan);
                
                // The same recognizer instance is attached to both the row and its label, so a tap
                // on either triggers one lookup.
                TapGestureRecognizer tapCNNo = new TapGestureRecognizer();
                tapCNNo.Tapped += async (s, e) =>
                {
                    try
                    {
                        // Skips the lookup until a scan has replaced the placeholder, so no
                        // request is sent with " - " as the CN number.
                        if (txtCNNo.Text != " - ")
                        {
                            this.uc = await cxCache.AccessCredential.Collect();
                            // Not awaited, because ListConsignment is async void. The handler
                            // returns at once, and that method's own try/catch handles failures.
                            ListConsignment(uc.Signature, uc.AppKey, txtCNNo.Text, txtGeneratorName.Text);
                        }

                    }
                    catch (Exception ex)
                    {
                        Insights.Send("tapCNNo", ex);
                    }
                };

                CNNoLayout.GestureRecognizers.Add(tapCNNo);
                txtCNNo.GestureRecognizers.Add(tapCNNo);

                // The same double attachment as tapCNNo: the row and the value label share one
                // recognizer.
                TapGestureRecognizer tapReceiverID = new TapGestureRecognizer();
                tapReceiverID.Tapped += async (s, e) =>
                {
                    try
                    {
                        // The same placeholder guard, so a receiver lookup only runs for a scanned
                        // ID.
                        if (txtReceiverID.Text != " - ")
                        {
                            this.uc = await cxCache.AccessCredential.Collect();
                            // Fire-and-forget like ListConsignment. GetReceiver shows its own
                            // loading panel and alerts.
                            GetReceiver(uc.Signature, uc.AppKey, txtReceiverID.Text);
                        }

                    }
                    catch (Exception ex)
                    {
                        Insights.Send("tapReceiverID", ex);
                    }
                };

                lblReceiverID.GestureRecognizers.Add(tapReceiverID);
                txtReceiverID.GestureRecognizers.Add(tapReceiverID);

            }
            catch (Exception ex)
            {
                // A failure while building the layout is only logged here, and the page is still
                // returned to its caller.
                Insights.Send("Layout", ex);
            }
        }

        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// Returning true always consumes the back press, so this page is never popped by the
        /// hardware back button. PromptQuit then decides, asynchronously, whether to close the app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptQuit();
            // Returned before PromptQuit finishes, because PromptQuit is async void.
            return true;
        }

        async void PromptQuit()
        {
            try
            {
                // Yes closes the app; No, or any non-Android platform, leaves the page as it is.
                bool answer = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");
                if (answer)
                {
                    if (Device.OS == TargetPlatform.Android)
                    {
                        // Closing goes through the platform IGadget service, so only Android has a
                        // quit path here.
                        DependencyService.Get<IGadget>().Close_App();
                    }
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PromptQuit", ex);
            }
        }

        /// <summary>
        /// First step of the CN chain. It fetches consignment rows for the scanned CN number, keeps
        /// only the first row, and hands over to ListGenerator. premiseName is the scanned
        /// generator name, which ListGenerator looks up.
        /// </summary>
        async void ListConsignment(string signature, string appKey, string CNNo, string premiseName)
        {
            try
            {
                // The loading panel covers only this request. It is hidden again before
                // ListGenerator runs, and ListGenerator shows no panel of its own.
                LoadingPanel.Show(true);
                var b = await AppAgent.ListConsignment(signature, appKey, CNNo);
                LoadingPanel.Show(false);
                // An empty or null result leaves the cont fields as they were and only shows the
                // no-data alert. ListGenerator is not called, so no page opens.
                if (b != null && b.Length > 0)
                {
                    contCNNo = CNNo;
                    // Resets every consignment value first, so a field the new row leaves empty
                    // shows " - " rather than a value from an earlier lookup.
                    contTransType = contSerialNo = contRefNo = contDate = contTotalQty = " - ";
                    // Each value is copied only when non-empty. A null value makes .Length throw,
                    // which goes to the catch below and shows the request-failed alert.
                    if (b[0].TransType.Length > 0) { contTransType = b[0].TransType; }
                    if (b[0].SerialNo.Length > 0) { contSerialNo = b[0].SerialNo; }
                    if (b[0].RefNo.Length > 0) { contRefNo = b[0].RefNo; }
                    // Dates is converted by the shared converter before display; the other values
                    // are taken as returned.
                    if (b[0].Dates.Length > 0) { contDate = Shared.Classes.Optimizer.Converter.DateTimeToString(b[0].Dates); }
                    if (b[0].TotalQty.Length > 0) { contTotalQty = b[0].TotalQty; }
                    // Called only after the cont fields are set, because ListGenerator reads them
                    // when it builds ConsignmentNote. It is not awaited.
                    ListGenerator(signature, appKey, premiseName);
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                // The panel is hidden here as well, in case the request itself threw before the
                // first hide ran.
                Insights.Send("ListConsignment", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Looks up the scanned receiver and opens PremiseSearchDetail. Single values come from the
        /// first returned row, whether or not its ID matches. When several rows share the scanned
        /// ID, the licence fields are rebuilt from all of those rows instead.
        /// </summary>
        async void GetReceiver(string signature, string appKey, string premiseID)
        {
            try
            {
                LoadingPanel.Show(true);
                var a = await AppAgent.GetReceiver(signature, appKey, premiseID);
                LoadingPanel.Show(false);
                if (a != null && a.Length > 0)
                {
                    // Counts the returned rows whose ID equals the label text, which is the ID
                    // sent in the request. This count decides whether the licence fields are
                    // joined below.
                    int cnt = a.Where(n => n.ID == txtReceiverID.Text).Count();
                    // Clears every receiver value before filling, so values from an earlier
                    // receiver never leak into this one.
                    ID = Name = address = licenseNo = typeOfLicense = wasteGroup = telNo = faxNo = expiredDate = postalCode = state = " - ";
                    // A value is kept only if it is longer than one character. For example, a
                    // one-character state such as "A" stays " - ". The same rule applies to every
                    // field in this block.
                    if (a[0].ID.ToString() != null && a[0].ID.ToString() != "" && a[0].ID.ToString().Length > 1) { ID = a[0].ID.ToString(); }
                    if (a[0].Name.ToString() != null && a[0].Name.ToString() != "" && a[0].Name.ToString().Length > 1) { Name = a[0].Name.ToString(); }
                    if (a[0].Address.ToString() != null && a[0].Address.ToString() != "" && a[0].Address.ToString().Length > 1) { address = a[0].Address.ToString(); }
                    if (a[0].LicenseNo.ToString() != null && a[0].LicenseNo.ToString() != "" && a[0].LicenseNo.ToString().Length > 1) { licenseNo = a[0].LicenseNo.ToString(); }
                    if (a[0].TypeOfLicense.ToString() != null && a[0].TypeOfLicense.ToString() != "" && a[0].TypeOfLicense.ToString().Length > 1) { typeOfLicense = a[0].TypeOfLicense.ToString(); }
                    if (a[0].WasteGroup.ToString() != null && a[0].WasteGroup.ToString() != "" && a[0].WasteGroup.ToString().Length > 1) { wasteGroup = a[0].WasteGroup.ToString(); }
                    if (a[0].TelNo.ToString() != null && a[0].TelNo.ToString() != "" && a[0].TelNo.ToString().Length > 1) { telNo = a[0].TelNo.ToString(); }
                    if (a[0].FaxNo.ToString() != null && a[0].FaxNo.ToString() != "" && a[0].FaxNo.ToString().Length > 1) { faxNo = a[0].FaxNo.ToString(); }
                    if (a[0].ExpiredDate.ToString() != null && a[0].ExpiredDate.ToString() != "" && a[0].ExpiredDate.ToString().Length > 1) { expiredDate = a[0].ExpiredDate.ToString(); }
                    if (a[0].PostalCode.ToString() != null && a[0].PostalCode.ToString() != "" && a[0].PostalCode.ToString().Length > 1) { postalCode = a[0].PostalCode.ToString(); }
                    if (a[0].State.ToString() != null && a[0].State.ToString() != "" && a[0].State.ToString().Length > 1) { state = a[0].State.ToString(); }
                    // With two or more matching rows, the licence-related fields are rebuilt from
                    // all of them. The first row's single value for those fields is discarded.
                    if (cnt > 1)
                    {
                        // The four queries run over the same filter, so matching rows keep the
                        // same order in each array. Index i in every array refers to the same row.
                        IEnumerable<string> query = from y in a where y.ID == txtReceiverID.Text select y.LicenseNo;
                        IEnumerable<string> queryGroup = from y in a where y.ID == txtReceiverID.Text select y.WasteGroup;
                        IEnumerable<string> queryLic = from y in a where y.ID == txtReceiverID.Text select y.TypeOfLicense;
                        IEnumerable<string> queryExp = from y in a where y.ID == txtReceiverID.Text select y.ExpiredDate;
                        arrLicenseNo = query.ToArray<string>();
                        arrWasteGroup = queryGroup.ToArray<string>();
                        arrLicenseType = queryLic.ToArray<string>();
                        arrExpiredDate = queryExp.ToArray<string>();
                        // Joined with "|". For example, two matching rows with licence numbers L1
                        // and L2 give "L1|L2", and the other three fields line up position by
                        // position in the same way.
                        licenseNo = string.Join("|", arrLicenseNo);
                        wasteGroup = string.Join("|", arrWasteGroup);
                        typeOfLicense = string.Join("|", arrLicenseType);
                        expiredDate = string.Join("|", arrExpiredDate);
                    }
                    // Name is passed as both the first and the third argument. The premise type
                    // tells PremiseSearchDetail which kind of record it is showing.
                    await Navigation.PushAsync(new Shared.Modules.Pages.Premise.PremiseSearchDetail(Name, ID, Name, address, postalCode, state, telNo, faxNo, licenseNo, expiredDate, typeOfLicense, wasteGroup, Enumerables.Types.Premise), true);
                }
                else
                {
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("GetReceiver", ex);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Second step of the CN chain, run only from ListConsignment. It looks up the generator by
        /// name, fills the generator cont fields from the first row, and opens ConsignmentNote
        /// using the consignment values that ListConsignment stored.
        /// </summary>
        async void ListGenerator(string signature, string appKey, string premiseName)
        {
            try
            {
                // No loading panel is shown for this request; ListConsignment already hid its
                // panel before calling here.
                var a = await AppAgent.ListGenerator(signature, appKey, premiseName);
                if (a != null && a.Length > 0)
                {
                    // These are assigned without the empty-value checks used elsewhere. An empty
                    // string from the service reaches ConsignmentNote as empty, not " - ".
                    contLocationDetail = a[0].LocID.ToString();
                    contAddress = a[0].Address.ToString();
                    contState = a[0].State.ToString();
                    contCountry = a[0].Country.ToString();
                    contPIC = a[0].PIC.ToString();
                    contTelNo = a[0].TelNo.ToString();
                    contFaxNo = a[0].FaxNo.ToString();
                    contMobileNo = a[0].MobileNo.ToString();
                    contEmail = a[0].Email.ToString();
                    // The generator name is read from the label again, not from the premiseName
                    // parameter. If StartScan changed the label after the CN tap, the page shows
                    // the new text.
                    await Navigation.PushAsync(new ConsignmentNote(contCNNo, txtGeneratorName.Text, contTransType, contSerialNo, contRefNo, contDate, contTotalQty, contLocationDetail, contAddress, contState, contCountry, contPIC, contTelNo, contFaxNo, contMobileNo, contEmail), true);
                }
                else
                {
                    // With no generator row, the consignment values that were already stored are
                    // not shown, and no page opens.
                    Alert.Display(Strings.NoDataMessage, Strings.NoDataTitle, "OK");
                }
            }
            catch (Exception ex)
            {
                Insights.Send("ListConsignment", ex);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Runs the platform barcode scanner in a loop. A missing or pipe-less result offers Retry
        /// or Cancel. A pipe-delimited result either fills the page or ends with a single alert,
        /// with no retry.
        /// </summary>
        async void StartScan()
        {
            // Stays true, so the loop ends only through break (Cancel) or return (a pipe-delimited
            // result).
            Boolean checkagain = true;
            try
            {
                while (checkagain)
                {
                    // Each pass opens the scanner again through the platform IBarcode service.
                    string result = await DependencyService.Get<IBarcode>().Scan();
                    // An empty or null result, for example from a cancelled scan, falls to the
                    // Retry/Cancel prompt at the bottom of the loop.
                    if (result != null && !string.IsNullOrEmpty(result))
                    {
                        string[] isi = new string[3];
                        // A result with no "|" is treated as the wrong kind of barcode and gets
                        // the Retry/Cancel prompt below.
                        if (result.Contains("|"))
                        {
                            isi = result.Split('|');
                            // Exactly seven parts are required, which means six separators. For
                            // example, "a|b|c|d|e|f|g" passes, while a result with five or eight
                            // parts gets one invalid-barcode alert and ends the scan.
                            if (isi.Length == 7)
                            {
                                // Reorders characters of the first part into dd/mm/yy form. For
                                // example, "12345678" becomes "78/56/34". A part shorter than
                                // eight characters makes Substring throw, which the catch turns
                                // into an invalid-barcode alert.
                                txtDate.Text = isi[0].Substring(6, 2) + "/" + isi[0].Substring(4, 2) + "/" + isi[0].Substring(2, 2);
                                // From here the parts go in order into CN number, generator name,
                                // waste code, waste name, receiver ID and receiver address. The
                                // two tap handlers later read CN number, generator name and
                                // receiver ID back.
                                txtCNNo.Text = isi[1];
                                txtGeneratorName.Text = isi[2];
                                txtWasteCode.Text = isi[3];
                                txtWasteName.Text = isi[4];
                                txtReceiverID.Text = isi[5];
                                txtReceiverAddress.Text = isi[6];
                                // The raw scanned text is logged as a single parameter, after all
                                // labels have been set.
                                List<string> listParam = new List<string>();
                                listParam.Add(result);
                                Logs.Save("scan waste DNA :", listParam);
                                // Ends the loop after one good scan; the user taps the image again
                                // to scan another.
                                return;
                            }
                            else
                            {
                                // Not awaited, and followed by return, so a badly formed pipe
                                // result ends the scan without offering Retry.
                                Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "OK");
                                return;
                            }
                        }
                        else
                        {
                            // Retry starts the loop again with a new scan; Cancel leaves the page
                            // as it was.
                            bool retry = await Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "Retry", "Cancel");
                            if (!retry)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The same prompt for an empty scan result. Answering Retry reopens the
                        // scanner right away.
                        bool retry = await Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "Retry", "Cancel");
                        if (!retry)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the scanner or from the substring parsing, is logged and
                // reported as an invalid barcode. Labels that were already set keep their new
                // values.
                Insights.Send("StartScan", ex);
                Alert.Display(Strings.InvalidBarcodeMessage, Strings.InvalidBarcodeTitle, "OK");
            }
        }
    }
}
