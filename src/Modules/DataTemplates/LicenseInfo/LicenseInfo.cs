/*
 * Builds a three-column list row for one licence record and fills it each time the row is given a
 * new data item. The constructor wraps three labels in padded StackLayouts and places them side by
 * side in a horizontal StackLayout, which becomes the cell's View; it sets no text.
 * OnBindingContextChanged casts the binding context to Container_LicenseInfo and writes the
 * licence number, the first character of the licence type and the expiry string, using " - " for
 * any value that is null, empty or whitespace.
 */
using System;
using Xamarin.Forms;

namespace Shared.Modules.DataTemplates.LicenseInfo
{
    using Shared.Classes.Components;
    using Shared.Settings.Styles;
    using Shared.Services.WCF;
    using Shared.Services.Logs;

    public class LicenseInfo : ViewCell
    {
        /// <summary>
        /// Holds the item most recently bound; it is replaced on every binding-context change.
        /// </summary>
        Container_LicenseInfo cl;

        StackLayout licenseNoLayout, typeOfLicenseLayout, expiredDateLayout, allLayout;

        cxLabel txtLicenseNo, txtTypeOfLicense, txtExpiredDate;

        public LicenseInfo()
        {
            try
            {
                #region TEXT
                txtLicenseNo = new cxLabel
                {
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };
                #endregion

                #region LAYOUT
                // Padding is left, top, right, bottom, so the number sits 10 units in from the
                // row's left edge.
                licenseNoLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 2,
                    Children = {
                        txtLicenseNo
                    }
                };
                #endregion

                #region TEXT
                txtTypeOfLicense = new cxLabel
                {
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };
                #endregion

                #region LAYOUT
                // The type column has a fixed width request of 75 units, while the columns on
                // either side each request half of ScreenWidth; a ScreenWidth of 360 gives
                // requests of 180 + 75 + 180.
                typeOfLicenseLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(7, 5, 7, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 75,
                    Children = {
                        txtTypeOfLicense
                    }
                };
                #endregion

                #region TEXT
                txtExpiredDate = new cxLabel
                {
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };
                #endregion

                #region LAYOUT
                expiredDateLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 5, 10, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 2,
                    Children = {
                        txtExpiredDate
                    }
                };
                #endregion

                #region LAYOUT - ALL
                // Orientation is horizontal, so the columns run left to right in the listed order:
                // number, type, expiry.
                allLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Children = {
                        licenseNoLayout, typeOfLicenseLayout,  expiredDateLayout
                    }
                };
                #endregion

                View = allLayout;
            }

            catch (Exception ex)
            {
                // If any construction step throws, the exception goes to Insights.Send under the
                // tag "Layout", and View stays unset when the failure came before it was assigned.
                Insights.Send("Layout", ex);
            }
        }

        protected override void OnBindingContextChanged()
        {
            try
            {
                // The base call runs first, so the cell's own binding-context handling finishes
                // before the labels are rewritten.
                base.OnBindingContextChanged();

                // A null binding context, or one of another type, makes this cast or the first
                // property read throw; the catch below logs it, and the labels keep whatever text
                // they already had.
                cl = (Container_LicenseInfo)BindingContext;

                // Every label is written on both branches, so a cell reused for a different item
                // never keeps text from the previous one.
                if (!string.IsNullOrWhiteSpace(cl.LicenseNo))
                {
                    txtLicenseNo.Text = cl.LicenseNo;
                }

                else
                {
                    txtLicenseNo.Text = " - ";
                }

                if (!string.IsNullOrWhiteSpace(cl.TypeOfLicense))
                {
                    // The whitespace check guarantees at least one character, so Substring(0, 1)
                    // stays in range; "Retail" becomes "R".
                    txtTypeOfLicense.Text = cl.TypeOfLicense.Substring(0, 1);
                }

                else
                {
                    txtTypeOfLicense.Text = " - ";
                }

                if (!string.IsNullOrWhiteSpace(cl.ExpiredDate))
                {
                    // The expiry value is shown exactly as supplied, with no date parsing or
                    // formatting.
                    txtExpiredDate.Text = cl.ExpiredDate;
                }

                else
                {
                    txtExpiredDate.Text = " - ";
                }
            }

            catch (Exception ex)
            {
                Insights.Send("OnBindingContextChanged", ex);
            }
        }
    }
}
