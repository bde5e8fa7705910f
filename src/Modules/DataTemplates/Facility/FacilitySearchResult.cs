/*
 * Builds a three-column list row for a facility search result and fills it when the row is bound.
 * The constructor creates padded columns for the licence number, the licence type letter and the
 * premise name, and places them left to right in a horizontal StackLayout that becomes the View.
 * OnBindingContextChanged casts the bound item to container_company and writes LicenseNo, the
 * first character of TypeOfLicense and Name into those columns. It puts " - " in place of any
 * null, empty or whitespace value.
 */
using System;
using Xamarin.Forms;

namespace Shared.Modules.DataTemplates.Facility
{
    using Shared.Classes.Components;
    using Shared.Settings.Styles;
    using Shared.Services.Logs;
    using Shared.Services.WCF;


    public class FacilitySearchResult : ViewCell
    {
        /// <summary>
        /// The last item bound to this cell, replaced on each binding-context change.
        /// </summary>
        container_company cc;

        StackLayout licenseNoLayout, typeOfLicenseLayout, premiseNameLayout, allLayout;

        cxLabel txtLicenseNo, txtTypeOfLicense, txtPremiseName;

        public FacilitySearchResult()
        {
            try
            {
                #region TEXT
                // The number label uses a font size of 14, while the other two labels use
                // Sizes.Font.Base.
                txtLicenseNo = new cxLabel
                {
                    FontSize = 14,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };
                #endregion

                #region LAYOUT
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
                // The one-letter type column has a fixed 75-unit width request and sits between
                // two columns that each request half of ScreenWidth.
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
                // HorizontalOptions is Start, so the premise name lines up with the left of its
                // column, while the number and type are centred.
                txtPremiseName = new cxLabel
                {
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };
                #endregion

                #region LAYOUT
                premiseNameLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 5, 10, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = Settings.Styles.Pages.MyDevice.ScreenWidth / 2,
                    Children = {
                        txtPremiseName
                    }
                };
                #endregion

                #region LAYOUT - ALL
                // Columns appear left to right in the listed order: number, type, premise name.
                allLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Children = {
                        licenseNoLayout, typeOfLicenseLayout, premiseNameLayout
                    }
                };
                #endregion

                View = allLayout;
            }

            catch (Exception ex)
            {
                // On a construction failure the exception is sent to Insights.Send tagged
                // "Layout", and View stays unassigned if the failure came before it was set.
                Insights.Send("Layout", ex);
            }
        }

        protected override void OnBindingContextChanged()
        {
            try
            {
                base.OnBindingContextChanged();

                // A null binding context, or one that is not a container_company, throws here or
                // at the next property read; the catch logs it, and the labels keep their prior
                // text.
                cc = (container_company)BindingContext;

                // Each label is set on both branches, so a reused cell shows only the current
                // item's values.
                if (!string.IsNullOrWhiteSpace(cc.LicenseNo))
                {
                    txtLicenseNo.Text = cc.LicenseNo;
                }

                else
                {
                    txtLicenseNo.Text = " - ";
                }

                if (!string.IsNullOrWhiteSpace(cc.TypeOfLicense))
                {
                    // Non-whitespace text has at least one character, so taking the first is
                    // always in range; "Hotel" shows as "H".
                    txtTypeOfLicense.Text = cc.TypeOfLicense.Substring(0, 1);
                }

                else
                {
                    txtTypeOfLicense.Text = " - ";
                }

                if (!string.IsNullOrWhiteSpace(cc.Name))
                {
                    // Name is the value shown in the premise-name column.
                    txtPremiseName.Text = cc.Name;
                }

                else
                {
                    txtPremiseName.Text = " - ";
                }
            }

            catch (Exception ex)
            {
                Insights.Send("OnBindingContextChanged", ex);
            }
        }
    }
}
