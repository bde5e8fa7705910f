/*
 * Builds a list row that shows one centred licence category name with a thin light-gray line
 * beneath it. Unlike the other rows, its text comes from a data binding on the LicenseDesc
 * property of the bound item. There is therefore no dash fallback, and a missing value leaves the
 * label empty.
 */
using System;
using Xamarin.Forms;


namespace Shared.Modules.DataTemplates.LicenseCategory
{
    using Shared.Classes.Components;
    using Shared.Settings.Styles;
    using Shared.Services.Logs;

    public class LicenseCategory : ViewCell
    {
        StackLayout licenseDescLayout, allLayout;

        cxLabel txtLicenseDesc;


        public LicenseCategory()
        {
            try
            {
                #region TEXT
                txtLicenseDesc = new cxLabel
                {
                    FontSize = Sizes.Font.Base,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };

                // The path is resolved against whatever BindingContext the cell receives, so the
                // label updates without an override of OnBindingContextChanged.
                txtLicenseDesc.SetBinding(Label.TextProperty, "LicenseDesc");
                #endregion

                #region LAYOUT
                licenseDescLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5, 10, 5, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children = {
                        txtLicenseDesc
                    }
                };
                #endregion

                #region LAYOUT - ALL
                // No Orientation is set, so the stack is vertical: the padded text comes first,
                // then the line returned by LayoutLine.borderX with GrayLight and 1.
                allLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children = {
                        licenseDescLayout,Settings.Styles.Pages.LayoutLine.borderX( Colors.Background.GrayLight, 1),
                    }
                };
                #endregion

                View = allLayout;
            }

            catch (Exception ex)
            {
                // A failure while building the layout is passed to Insights.Send under the tag
                // "Layout".
                Insights.Send("Layout", ex);
            }
        }
    }
}
