/*
 * Shows one premise's details on a page built entirely in code. The constructor copies the
 * passed-in premise and license strings into fields. It then builds a fixed header (premise ID,
 * background image, View Inventory button) above a scrolling body with Premise Info and License
 * Info sections, and picks which parts are visible from the result type and from whether the
 * license number holds several '|'-separated entries. Taps wired at the end of the constructor do
 * three things: the inventory button fetches access credentials and opens the Inventory page, the
 * License Info header splits the joined license strings into Container_LicenseInfo items and opens
 * the LicenseInfo page, and the telephone row dials the number. OnAppearing empties the split
 * arrays and the license list each time the page shows, so the next PopulateLicenseInfo starts
 * from an empty list, and the hardware back button is handled here by popping the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Shared.Classes.Optimizer;
using Shared.Classes.Components;
using Shared.Modules.Pages.LicenseInfo;
using Shared.Modules.Pages.Inventory;
using Shared.Modules.Base;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Settings.Libraries;
using static Shared.Settings.Libraries.Enumerables;
using Shared.Settings.Panels;
using Styles = Shared.Settings.Styles;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Classes.Cache;
using AppShared1;

namespace Shared.Modules.Pages.Premise
{
    /// <summary>
    /// Page with no data source of its own: everything it shows comes from the constructor
    /// arguments, and all of its state lives in the fields below.
    /// </summary>
    public class PremiseSearchDetail : ContentPage
    {
        #region Widgets
        /// <summary>
        /// Vertical scroller wrapping allLayout, so the Premise Info and License Info sections
        /// scroll while headerLayout stays fixed above them.
        /// </summary>
        private ScrollView scroll;
        /// <summary>
        /// Despite the lbl prefix, all of these are StackLayouts. Each lblX is a horizontal row
        /// pairing a caption with its value label, and the others are section containers.
        /// btnViewInventory is a StackLayout made tappable through a gesture recognizer, not a
        /// Button.
        /// </summary>
        private StackLayout headerLayout, lblAdress, lblPostal, lblState, lblTelNo, lblFaxNo, lblLicenseNo, lblExpiredDate, lblTypeOfLicense, lblWasteGroup,
                            premiseInfoLayout, licenseInfoLayout, allLayout, btnViewInventory, licenseInfoHeader;
        /// <summary>
        /// Value labels, one per shown field; each is created with the matching constructor string
        /// and sits as the right-hand child of its row, except txtPremiseID, which sits in the
        /// header.
        /// </summary>
        private cxLabel txtPremiseID, txtAddress, txtPostalCode, txtState, txtTelNo, txtFaxNo, txtLicenseNo, txtExpiredDate, txtTypeOfLicense, txtWasteGroup;
        /// <summary>
        /// imgBG sits in the header between the premise ID and the inventory button. imgRightArrow
        /// sits at the end of the License Info title strip and ends up visible only when several
        /// licenses are joined in one string.
        /// </summary>
        private Xamarin.Forms.Image imgBG, imgRightArrow;
        #endregion

        #region Variable(s)
        /// <summary>
        /// Result type passed by the caller; Types.Facility hides the inventory button, keeps the
        /// license rows inline and makes the License Info header tap do nothing.
        /// </summary>
        private Types contTypeResult;
        /// <summary>
        /// Constructor arguments kept for later use. The four license strings may hold several
        /// values separated by '|', which PopulateLicenseInfo splits apart. expireddate is only a
        /// per-iteration holder for one converted date.
        /// </summary>
        private String contPageTitle, strPremiseID, strPremiseName, strAddress, strPostalCode, strState, strTelNo, strFaxNo, expireddate,
                       strLicenseNo, strExpiredDate, strTypeOfLicense, strWasteGroup;
        /// <summary>
        /// Items handed to the LicenseInfo page. PopulateLicenseInfo only appends to it, so
        /// OnAppearing clears it before the next header tap can add to it again.
        /// </summary>
        private List<Container_LicenseInfo> listLI = new List<Container_LicenseInfo>();
        /// <summary>
        /// The starting length of 3 is replaced by whatever Split returns, so the real length
        /// equals the number of '|'-separated segments. contExpiredDate holds the converted dates
        /// in the same order as arrLicenseNo.
        /// </summary>
        private String[] arrLicenseNo = new string[3], arrTypeOfLicense = new string[3], arrExpiredDate = new string[3], arrWasteGroup = new string[3], contExpiredDate = new string[3];
        #endregion

        #region Constructor
        /// <summary>
        /// Arguments are expected to be non-null strings; licenseNo in particular is read with
        /// Contains below. For several licenses the caller passes the four license strings joined
        /// with '|' in matching order, such as licenseNo "L1|L2" with typeOfLicense "T1|T2"; a
        /// single license is passed as plain text with no '|'.
        /// </summary>
        public PremiseSearchDetail(String pageTitle, String premiseID, String premiseName, String address, String postalCode, String state, String telNo, String faxNo, String licenseNo, String expiredDate, String typeOfLicense, String wasteGroup, Types typeResult)
        {
            // All building and wiring runs inside one try. If any step throws, the catch logs it
            // and the steps after it never run. For example, a null licenseNo makes Contains
            // throw, so Content and the tap recognizers are never set.
            try
            {
                #region init Variable(s)
                // Fields are filled first because the widgets below read them for their Text, and
                // the visibility choice reads strLicenseNo and contTypeResult.
                contPageTitle  = pageTitle;
                strPremiseID   = premiseID;
                strPremiseName = premiseName;
                strAddress     = address;
                strPostalCode  = postalCode;
                strState       = state;
                strTelNo       = telNo;
                strFaxNo       = faxNo;
                strLicenseNo   = licenseNo;
                strExpiredDate = expiredDate;
                strTypeOfLicense = typeOfLicense;
                strWasteGroup  = wasteGroup;
                contTypeResult = typeResult;
                #endregion

                #region init Widgets
                // The navigation bar shows the caller's title, not the premise name; the premise
                // ID appears in the header instead.
                Title = contPageTitle;
                // Header image requested 20 units high; AspectFit keeps its proportions inside
                // that height rather than stretching it to the full width.
                imgBG = new Xamarin.Forms.Image()
                {
                    Source                = Shared.Classes.Optimizer.Image.FromFile("bg_detail"),
                    Aspect                = Aspect.AspectFit,
                    HeightRequest         = 20,
                    VerticalOptions       = LayoutOptions.Start,
                    HorizontalOptions     = LayoutOptions.FillAndExpand
                };
                // Arrow icon for the License Info title strip; the IsVisible given here is
                // overwritten by the visibility block further down.
                imgRightArrow = new Xamarin.Forms.Image()
                {
                    Source                = Shared.Classes.Optimizer.Image.FromFile("arrow_right_icon"),
                    Aspect                = Aspect.AspectFit,
                    HeightRequest         = 10,
                    WidthRequest          = 10,
                    IsVisible             = true,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    HorizontalOptions     = LayoutOptions.End
                };
                // The premise ID is the one large label (size 24), centred in the header above its
                // fixed "Premise ID" caption.
                txtPremiseID = new cxLabel()
                {
                    Text                  = strPremiseID,
                    FontSize              = 24,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.CenterAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                // Value labels share the base font size and the semibold face, which sets them
                // apart from the light-weight captions in the left column of each row.
                txtAddress = new cxLabel()
                {
                    Text                  = strAddress,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                txtPostalCode = new cxLabel()
                {
                    Text                  = strPostalCode,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                txtState = new cxLabel()
                {
                    Text                  = strState,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                // The telephone value is the only value drawn in blue; its row, lblTelNo, is the
                // one given the dial gesture below.
                txtTelNo = new cxLabel()
                {
                    Text                  = strTelNo,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Blue
                };
                txtFaxNo = new cxLabel()
                {
                    Text                  = strFaxNo,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                // For several licenses this label would hold the raw joined text, but its section
                // is hidden in that case and the list page shows the split values instead.
                txtLicenseNo = new cxLabel()
                {
                    Text                  = strLicenseNo,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                // Shows strExpiredDate exactly as passed; only the list page built in
                // PopulateLicenseInfo sees dates run through Converter.DateTimeToString.
                txtExpiredDate = new cxLabel()
                {
                    Text                  = strExpiredDate,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                txtTypeOfLicense = new cxLabel()
                {
                    Text                  = strTypeOfLicense,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                txtWasteGroup = new cxLabel()
                {
                    Text                  = strWasteGroup,
                    FontSize              = Styles.Sizes.Font.Base,
                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                    HorizontalOptions     = LayoutOptions.StartAndExpand,
                    VerticalOptions       = LayoutOptions.CenterAndExpand,
                    TextColor             = Color.Black
                };
                // A StackLayout acting as the inventory button with white text on the dark
                // background. A tap recognizer attached at the end of the constructor opens the
                // Inventory page, and the visibility block decides whether it shows.
                btnViewInventory = new StackLayout()
                {
                    Children =
                        {
                            new cxLabel()
                            {
                                Text                = "View Inventory",
                                TextColor           = Color.White,
                                FontSize            = 20,
                                HorizontalOptions   = LayoutOptions.CenterAndExpand,
                                VerticalOptions     = LayoutOptions.CenterAndExpand,
                                FontFamily          = Styles.Fonts.BaseBoldSemi,
                            }
                        },
                    Spacing             = 0,
                    HeightRequest       = 40,
                    IsVisible           = true,
                    VerticalOptions     = LayoutOptions.Start,
                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                    BackgroundColor     = Styles.Colors.Background.Dark
                };

                // Fixed top block outside the scroll view, stacked as: premise ID with caption,
                // background image, inventory button, then a white borderX element of size 3, with
                // 30 units of top padding.
                headerLayout = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            // The premise ID and its caption are stacked with no spacing and get
                            // 30 units of bottom padding before the image.
                            Children =
                            {
                                txtPremiseID,
                                new cxLabel()
                                {
                                    Text                  = "Premise ID",
                                    FontSize              = Styles.Sizes.Font.Base,
                                    FontFamily            = Styles.Fonts.BaseBoldSemi,
                                    HorizontalOptions     = LayoutOptions.CenterAndExpand,
                                    VerticalOptions       = LayoutOptions.Start,
                                    TextColor             = Color.Black
                                }
                            },
                            Padding     = new Thickness(0, 0, 0, 30),
                            Spacing     = 0,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Color.White
                        },
                        imgBG,
                        btnViewInventory,
                        Styles.Pages.LayoutLine.borderX(Color.White, 3)
                    },
                    Padding             = new Thickness(0, 30, 0, 0),
                    Spacing             = 0,
                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                    VerticalOptions     = LayoutOptions.Start,
                    BackgroundColor     = Color.White
                };

                #region Premise Info Layout
                // Each info row is a horizontal pair of columns: a light-weight caption on the
                // left and the semibold value label on the right, with 10 units of padding on
                // every side. Every row below repeats this shape.
                lblAdress = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            // Both columns request (int)ScreenWidth / 2. The cast binds before the
                            // division, so a width of 411.4 becomes 411 and then 205 by integer
                            // division; the row's padding of 10 on each side still applies around
                            // the two columns.
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    // Each caption carries its own trailing " : " separator, so
                                    // the value column needs no separator of its own.
                                    Text                = "Address : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtAddress
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // Postal code row, same caption and value pattern as the address row.
                lblPostal = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "Postal Code : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtPostalCode
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // State row, same pattern; it is the third row of the Premise Info section.
                lblState = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "State : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtState
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // Telephone row. The recognizer is attached to this whole row, so a tap on the
                // caption dials just as a tap on the number does.
                lblTelNo = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "TelNo : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtTelNo
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // The fax row is the last row of the Premise Info section. Unlike the other rows,
                // its outer layout uses VerticalOptions.Start instead of FillAndExpand.
                lblFaxNo = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "Fax No : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtFaxNo
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };
                #endregion
                #region License Info Layout
                // License rows are built the same way but go into licenseInfoLayout, which the
                // visibility block hides when several licenses are joined.
                lblLicenseNo = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "License No : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtLicenseNo
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // The expired date row is built before the type row but is placed third in
                // licenseInfoLayout, after the type row.
                lblExpiredDate = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "Expired Date : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtExpiredDate
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // Type of license row, shown second inside licenseInfoLayout.
                lblTypeOfLicense = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "Type Of License : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtTypeOfLicense
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };

                // Waste group row, the last row of the license section, with no border line after
                // it.
                lblWasteGroup = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "Waste Group : ",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseLight,
                                    HorizontalOptions   = LayoutOptions.FillAndExpand,
                                    VerticalOptions     = LayoutOptions.Start,
                                    TextColor           = Color.Black
                                }
                            },
                            HorizontalOptions   = LayoutOptions.Start,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        },
                        new StackLayout()
                        {
                            Padding = new Thickness(0,0,0,0),
                            Spacing = 0,
                            Children =
                            {
                                txtWasteGroup
                            },
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            WidthRequest = (int)Shared.Settings.Styles.Pages.MyDevice.ScreenWidth / 2
                        }
                    },
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White
                };
                #endregion

                // Premise Info section: an accent-coloured title strip, then the five rows with
                // 1-unit accent borderX elements between them. Spacing 1 adds a further one-unit
                // gap between every child.
                premiseInfoLayout = new StackLayout()
                {
                    Children =
                    {
                        new StackLayout()
                        {
                            // The title strip uses white text on the accent background, the same
                            // look as the License Info strip.
                            Children =
                            {
                                new cxLabel()
                                {
                                    Text                = "Premise Info",
                                    FontSize            = Styles.Sizes.Font.DrawerTitle,
                                    FontFamily          = Styles.Fonts.BaseBoldSemi,
                                    HorizontalOptions   = LayoutOptions.Start,
                                    VerticalOptions     = LayoutOptions.CenterAndExpand,
                                    TextColor           = Color.White
                                }
                            },
                            Padding                  = new Thickness(10, 5, 10, 5),
                            Spacing                  = 0,
                            HorizontalOptions        = LayoutOptions.FillAndExpand,
                            VerticalOptions          = LayoutOptions.FillAndExpand,
                            BackgroundColor          = Styles.Colors.Background.Accent
                        },
                        lblAdress,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblPostal,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblState,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblTelNo,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblFaxNo
                    },
                    Spacing                  = 1,
                    Padding                  = new Thickness(0,0,0,0),
                    HorizontalOptions        = LayoutOptions.FillAndExpand,
                    VerticalOptions          = LayoutOptions.Start,
                    BackgroundColor          = Color.White
                };
                // The License Info title strip sits outside licenseInfoLayout, so it stays visible
                // when that layout is hidden. It carries the tap recognizer that opens the license
                // list and the arrow shown in that case.
                licenseInfoHeader = new StackLayout()
                {
                    Children =
                    {
                        new cxLabel()
                        {
                            Text                = "License Info",
                            FontSize            = Styles.Sizes.Font.DrawerTitle,
                            FontFamily          = Styles.Fonts.BaseBoldSemi,
                            HorizontalOptions   = LayoutOptions.StartAndExpand,
                            VerticalOptions     = LayoutOptions.CenterAndExpand,
                            TextColor           = Color.White
                        },
                        imgRightArrow
                    },
                    Padding                     = new Thickness(10, 5, 10, 5),
                    Spacing                     = 0,
                    HorizontalOptions           = LayoutOptions.FillAndExpand,
                    VerticalOptions             = LayoutOptions.Start,
                    BackgroundColor             = Styles.Colors.Background.Accent,
                    Orientation                 = StackOrientation.Horizontal
                };
                // Inline license rows in the order number, type, expired date, waste group. The
                // IsVisible set here is replaced by the visibility block.
                licenseInfoLayout = new StackLayout()
                {
                    Children                        =
                    {
                        lblLicenseNo,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblTypeOfLicense,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblExpiredDate,
                        Styles.Pages.LayoutLine.borderX(Styles.Colors.Background.Accent, 1),
                        lblWasteGroup
                    },
                    IsVisible                   = true,
                    Spacing                     = 1,
                    Padding                     = new Thickness(0,0,0,0),
                    HorizontalOptions           = LayoutOptions.FillAndExpand,
                    VerticalOptions             = LayoutOptions.FillAndExpand,
                    BackgroundColor             = Color.White
                };
                // Body stacked in the order premise section, license title strip, license rows;
                // the title strip stays between the two sections whether or not the rows below it
                // show.
                allLayout = new StackLayout()
                {
                    Children                    =
                    {
                        premiseInfoLayout,
                        licenseInfoHeader,
                        licenseInfoLayout
                    },
                    Spacing                     = 1,
                    Padding                     = new Thickness(0, 0, 0, 0),
                    HorizontalOptions           = LayoutOptions.FillAndExpand,
                    VerticalOptions             = LayoutOptions.FillAndExpand,
                    BackgroundColor             = Color.White
                };
                
                // The inner StackLayout has the accent background, so any area not covered by its
                // white children shows the accent colour.
                scroll = new ScrollView()
                {
                    Content                     = new StackLayout()
                        {
                            Children            =
                            {
                                allLayout
                            },
                            Spacing             = 0,
                            Padding             = new Thickness(0,0,0,0),
                            HorizontalOptions   = LayoutOptions.FillAndExpand,
                            VerticalOptions     = LayoutOptions.FillAndExpand,
                            BackgroundColor     = Styles.Colors.Background.Accent
                        },
                    Padding                     = new Thickness(0, 0, 0, 0),
                    HorizontalOptions           = LayoutOptions.FillAndExpand,
                    VerticalOptions             = LayoutOptions.FillAndExpand,
                    BackgroundColor             = Color.White
                };
                // Chooses one of three states. Facility: arrow hidden, license rows inline, no
                // inventory button. Several licenses, detected by a '|' in the license number:
                // arrow shown, inline rows hidden, no inventory button, and a header tap opens the
                // list. Otherwise a single license: rows inline and the inventory button shown.
                if (contTypeResult == Types.Facility)
                {
                    imgRightArrow.IsVisible     = false;
                    licenseInfoLayout.IsVisible = true;
                    btnViewInventory.IsVisible  = false;
                }
                else if (strLicenseNo.Contains("|"))
                {
                    // With the inline rows hidden, their joined text is never seen; the arrow
                    // marks the header strip as the way to reach the split list.
                    imgRightArrow.IsVisible     = true;
                    licenseInfoLayout.IsVisible = false;
                    btnViewInventory.IsVisible  = false;
                }
                else
                {
                    // Non-facility premises with a single license are the only case that shows the
                    // inventory button.
                    imgRightArrow.IsVisible     = false;
                    licenseInfoLayout.IsVisible = true;
                    btnViewInventory.IsVisible  = true;
                }

                // Page content: headerLayout stays fixed at the top, and only the scroll view
                // below it moves.
                Content                         = new StackLayout()
                {
                    Children                    =
                    {
                        headerLayout,
                        scroll
                    },
                    Spacing                     = 0,
                    Padding                     = new Thickness(0, 0, 0, 0),
                    HorizontalOptions           = LayoutOptions.FillAndExpand,
                    VerticalOptions             = LayoutOptions.FillAndExpand,
                    BackgroundColor             = Color.White
                };
                #endregion
                #region Gesture Event
                // Three recognizers, one each for the inventory button, the License Info title
                // strip and the telephone row.
                TapGestureRecognizer tgrViewInventory = new TapGestureRecognizer();
                TapGestureRecognizer tgrLicenseInfo = new TapGestureRecognizer();
                TapGestureRecognizer tgrCallTelNo = new TapGestureRecognizer();

                tgrViewInventory.Tapped += async (s, e) =>
                {
                    // The credential is collected again on every tap and stored back into
                    // App.cachedAccessCredential before its Signature and AppKey are read. The
                    // handler runs later, on each tap, so the constructor's try does not cover
                    // exceptions raised here.
                    App.cachedAccessCredential = await cxCache.AccessCredential.Collect();

                    // premiseID and premiseName are the constructor parameters captured by the
                    // lambda; they hold the same values as strPremiseID and strPremiseName.
                    await this.Navigation.PushAsync(new Inventory.Inventory(App.cachedAccessCredential.Signature, App.cachedAccessCredential.AppKey, premiseID, premiseName), true);
                };

                // The header strip is tappable in every state, so the handler repeats the
                // several-licenses test; for a facility or a single license a tap does nothing.
                tgrLicenseInfo.Tapped += async (s, e) =>
                {
                    if (contTypeResult != Types.Facility && strLicenseNo.Contains("|"))
                         await PopulateLicenseInfo();
                };

                // Dials only when the value label has text and is not exactly " - ". The text is
                // passed as shown to the platform's IGadget service, with no reformatting.
                tgrCallTelNo.Tapped += (s, e) =>
                {
                    if (!String.IsNullOrEmpty(txtTelNo.Text) && txtTelNo.Text != " - ")
                    {
                        DependencyService.Get<IGadget>().DialPhone(txtTelNo.Text);
                    }
                };

                // Recognizers are attached last, after visibility is set. When btnViewInventory is
                // hidden it gets no taps, so its recognizer never fires.
                btnViewInventory.GestureRecognizers.Add(tgrViewInventory);
                licenseInfoHeader.GestureRecognizers.Add(tgrLicenseInfo);
                lblTelNo.GestureRecognizers.Add(tgrCallTelNo);
                #endregion
            }
            catch (Exception ex)
            {
                // Logged under the tag "Layout"; the constructor still returns, with the page
                // built only up to the failing step.
                Insights.Send("Layout", ex);
            }
        }
        #endregion

        #region Event(s)
        #region On Appearing
        /// <summary>
        /// Runs each time the page becomes visible, including on return from the Inventory or
        /// LicenseInfo page. Clearing here gives the next header tap an empty listLI.
        /// contExpiredDate is not reset, but PopulateLicenseInfo replaces it in full before reading
        /// it.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                #region Clear Variable(s)
                // Fresh length-3 arrays, matching the field initialisers; PopulateLicenseInfo
                // replaces them with the Split results before reading them.
                arrLicenseNo = new string[3];
                arrTypeOfLicense = new string[3];
                arrExpiredDate = new string[3];
                arrWasteGroup = new string[3];
                listLI.Clear();
                #endregion
            }
            catch (Exception ex)
            {
                Insights.Send("OnAppearing", ex);
            }
        }
        #endregion
        #endregion

        #region Method(s)
        #region Method: Populate license info
        /// <summary>
        /// Splits the four joined strings on '|', converts each expired date, pairs the segments by
        /// index into Container_LicenseInfo items, and pushes the LicenseInfo page with the premise
        /// name and that list. For example, "L1|L2", "T1|T2", "W1|W2" and two dates give two items:
        /// (L1, T1, W1, first date) and (L2, T2, W2, second date).
        /// </summary>
        private async Task PopulateLicenseInfo()
        {
            try
            {
                // The loading panel is shown before the work and hidden in two places: on success
                // just before navigation, and in the catch.
                LoadingPanel.Show(true);
                #region Split strings
                // Split keeps empty segments, so "L1||L3" yields three entries with an empty
                // middle one, and each becomes its own item.
                arrLicenseNo        = strLicenseNo.Split('|');
                arrTypeOfLicense    = strTypeOfLicense.Split('|');
                arrExpiredDate      = strExpiredDate.Split('|');
                arrWasteGroup       = strWasteGroup.Split('|');
                #endregion

                #region Process string to change date formart
                List<String> tempExpiredDate = new List<string>();
                // Each date segment goes through Converter.DateTimeToString. The converted list
                // keeps the original order, so index i still matches license i.
                for (int i = 0; i < arrExpiredDate.Length; i++)
                {
                    expireddate = Converter.DateTimeToString(arrExpiredDate[i]);
                    tempExpiredDate.Add(expireddate);
                }

                contExpiredDate = tempExpiredDate.ToArray();
                #endregion

                #region Distribute strings into classes
                // The loop length comes from the license numbers only. The other three arrays need
                // at least as many segments, or the indexing throws and the catch logs it and
                // hides the panel; any extra segments in them are ignored.
                for (int i = 0; i < arrLicenseNo.Length; i++)
                {
                    listLI.Add(new Container_LicenseInfo() { LicenseNo = arrLicenseNo[i], TypeOfLicense = arrTypeOfLicense[i], WasteGroup = arrWasteGroup[i], ExpiredDate = contExpiredDate[i]});
                }
                #endregion

                // The panel stays up for a fixed two seconds after the items are built, then it is
                // hidden and the page is pushed.
                await Task.Delay(2000);
                LoadingPanel.Show(false);
                // Navigation is animated. When the user comes back, OnAppearing empties listLI
                // before another tap can fill it.
                await this.Navigation.PushAsync(new LicenseInfo.LicenseInfo(strPremiseName, listLI), true);
            }
            catch (Exception ex)
            {
                // On any failure the error is logged under "PopulateLicenseInfo" and the panel is
                // hidden, so it does not stay on screen.
                Insights.Send("PopulateLicenseInfo", ex);
                LoadingPanel.Show(false);
            }
        }
        #endregion
        #endregion
        #region BackButton, menu button pressed
        /// <summary>
        /// Returning true marks the hardware back press as handled, so Xamarin.Forms skips its
        /// default back handling and PromptBack pops the page with animation instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            //load previous page
            PromptBack();

            return true;
        }

        /// <summary>
        /// Shows the yes/no quit prompt from the shared strings. On Yes the app is closed through
        /// IGadget, and only on Android; on other platforms a Yes does nothing.
        /// </summary>
        private async void PromptQuit()
        {
            try
            {
                if (await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No"))
                {
                    if (Device.OS == TargetPlatform.Android)
                        DependencyService.Get<IGadget>().Close_App();
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PromptQuit", ex);
            }
        }

        /// <summary>
        /// Being async void, it returns to OnBackButtonPressed at the first await. No caller awaits
        /// it, so a PopAsync failure is caught and logged here under "PromptBack".
        /// </summary>
        private async void PromptBack()
        {
            try
            {
                await Navigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                Insights.Send("PromptBack", ex);
            }
        }
        #endregion
    }
}
