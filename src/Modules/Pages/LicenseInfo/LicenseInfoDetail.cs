/*
 * Builds a read-only detail page from four strings passed to the constructor. At the top is a
 * header with the license number, and below it are caption/value rows for expiry date, license
 * type and waste group, placed inside a scroll view. All views are built once in the constructor.
 * The value labels are kept in fields, but nothing in the class changes them afterwards, and
 * OnAppearing does nothing. Any exception during construction is caught and sent to
 * Services.Logs.Insights under "Layout". If that happens before Content is assigned, the page is
 * left without content.
 */
using System;

using Xamarin.Forms;

using Shared.Classes.Components;

namespace Shared.Modules.Pages.LicenseInfo {
	public class LicenseInfoDetail : ContentPage {
		/// <summary>
		/// Kept as a field so the root layout can place it after the header. Only the rows scroll;
		/// the header stays fixed above them.
		/// </summary>
		private ScrollView scroll;

		private StackLayout headerLayout;
		/// <summary>
		/// These three fields hold whole row layouts (a caption column plus a value column), not
		/// single labels.
		/// </summary>
		private StackLayout lblExpiredDate;
		private StackLayout lblLicenseType;
		private StackLayout lblWasteGroup;
		/// <summary>
		/// Value labels whose Text is set once from the constructor arguments.
		/// </summary>
		private cxLabel txtLicenseNo;
		private cxLabel txtExpiredDate;
		private cxLabel txtLicenseType;
		private cxLabel txtWasteGroup;
		private Image imgBG;

		/// <summary>
		/// Copy of the title passed in. It is only used to set Title.
		/// </summary>
		private string contPageTitle;

		/// <summary>
		/// Every argument is shown exactly as given, with no parsing, formatting or null checks.
		/// For example, a caller must format the expiry date before passing it.
		/// </summary>
		public LicenseInfoDetail (
			string pageTitle,
			string licenseno,
			string expireddate,
			string licensetype,
			string wastegroup)
		{
			// Wraps all layout building so a failure in a style helper or image load is logged
			// instead of escaping the constructor.
			try {
				contPageTitle = pageTitle;
				Title = contPageTitle;

				// AspectFill with HeightRequest 20 crops the background image into a thin band
				// across the full header width.
				imgBG = new Image {
					Source = Classes.Optimizer.Image.FromFile("bg_detail"),
					Aspect = Aspect.AspectFill,
					HeightRequest = 20,
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};

				// The license number is the only value at size 24 and centered. It acts as the
				// page heading above its "License No" caption.
				this.txtLicenseNo = new cxLabel {
					Text = licenseno,
					FontSize = 24,
					FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black
				};

				this.txtExpiredDate = new cxLabel {
					Text = expireddate,
					FontSize = Settings.Styles.Sizes.Font.Base,
					FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black
				};

				this.txtLicenseType = new cxLabel {
					Text = licensetype,
					FontSize = Settings.Styles.Sizes.Font.Base,
					FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black
				};

				this.txtWasteGroup = new cxLabel {
					Text = wastegroup,
					FontSize = Settings.Styles.Sizes.Font.Base,
					FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Black
				};

				// The 30 top padding here and the 30 bottom padding on the inner stack surround
				// the number and caption. Next come the image band and the view returned by
				// borderX(Color.White, 3).
				this.headerLayout = new StackLayout {
					Padding = new Thickness(0,30,0,0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Start,
					BackgroundColor = Color.White,
					Spacing = 0,
					Children = {
						new StackLayout {
							Padding = new Thickness(0, 0, 0, 30),
							HorizontalOptions = LayoutOptions.FillAndExpand,
							VerticalOptions = LayoutOptions.Start,
							BackgroundColor = Color.White,
							Spacing = 0,
							Children = {
								this.txtLicenseNo,
								new cxLabel{
									Text = "License No",
									FontSize = Settings.Styles.Sizes.Font.Base,
									FontFamily = Settings.Styles.Fonts.BaseBoldSemi,
									HorizontalOptions = LayoutOptions.CenterAndExpand,
									VerticalOptions = LayoutOptions.Start,
									TextColor = Color.Black
								}
							}
						},
						this.imgBG,
						Settings.Styles.Pages.LayoutLine.borderX(Color.White, 3)
					}
				};

				// Horizontal row. Both columns request ScreenWidth / 2, for example 180 each on a
				// 360-wide screen, so captions and values line up in the same columns in every
				// horizontal row.
				this.lblExpiredDate = new StackLayout {
					Padding = new Thickness(10, 10, 10, 10),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Start,
					Orientation = StackOrientation.Horizontal,
					BackgroundColor = Color.White,
					Spacing = 0,
					Children = {
						new StackLayout {
							Padding = new Thickness(0, 0, 0, 0),
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.FillAndExpand,
							WidthRequest = (Settings.Styles.Pages.MyDevice.ScreenWidth / 2),
							Spacing = 0,
							Children = {
								new cxLabel{
									Text = "Expired Date : ",
									FontSize = Settings.Styles.Sizes.Font.DrawerTitle,
									FontFamily = Settings.Styles.Fonts.BaseLight,
									HorizontalOptions = LayoutOptions.FillAndExpand,
									VerticalOptions = LayoutOptions.Start,
									TextColor = Color.Black
								}
							}
						}, new StackLayout {
							Padding = new Thickness(0, 0, 0, 0),
							HorizontalOptions = LayoutOptions.StartAndExpand,
							VerticalOptions = LayoutOptions.FillAndExpand,
							WidthRequest = (Settings.Styles.Pages.MyDevice.ScreenWidth / 2),
							Spacing = 0,
							Children = {
								this.txtExpiredDate
							}
						}
					}
				};

				// Same two-column layout as the expiry row, so both rows' columns align.
				this.lblLicenseType = new StackLayout {
					Padding = new Thickness(10, 10, 10, 10),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Start,
					Orientation = StackOrientation.Horizontal,
					BackgroundColor = Color.White,
					Spacing = 0,
					Children = {
						new StackLayout {
							Padding = new Thickness(0, 0, 0, 0),
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.FillAndExpand,
							WidthRequest = (Settings.Styles.Pages.MyDevice.ScreenWidth / 2),
							Spacing = 0,
							Children = {
								new cxLabel{
									Text = "License Type : ",
									FontSize = Settings.Styles.Sizes.Font.DrawerTitle,
									FontFamily = Settings.Styles.Fonts.BaseLight,
									HorizontalOptions = LayoutOptions.FillAndExpand,
									VerticalOptions = LayoutOptions.Start,
									TextColor = Color.Black
								}
							}
						}, new StackLayout {
							Padding = new Thickness(0, 0, 0, 0),
							HorizontalOptions = LayoutOptions.StartAndExpand,
							VerticalOptions = LayoutOptions.FillAndExpand,
							WidthRequest = (Settings.Styles.Pages.MyDevice.ScreenWidth / 2),
							Spacing = 0,
							Children = {
								this.txtLicenseType
							}
						}
					}
				};

				// Unlike the other rows, this one stacks the caption above the value and sets no
				// WidthRequest. The waste group text can therefore use the full row width.
				// StartAndExpand lets this last row take the leftover vertical space.
				this.lblWasteGroup = new StackLayout {
					Padding = new Thickness(10, 10, 10, 10),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Orientation = StackOrientation.Vertical,
					BackgroundColor = Color.White,
					Spacing = 0,
					Children = {
						new StackLayout {
							Padding = new Thickness(0, 0, 0, 10),
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.FillAndExpand,
							Spacing = 0,
							Children = {
								new cxLabel{
									Text = "Waste Group : ",
									FontSize = Settings.Styles.Sizes.Font.DrawerTitle,
									FontFamily = Settings.Styles.Fonts.BaseLight,
									HorizontalOptions = LayoutOptions.FillAndExpand,
									VerticalOptions = LayoutOptions.Start,
									TextColor = Color.Black
								}
							}
						}, new StackLayout {
							Padding = new Thickness(0, 0, 0, 0),
							HorizontalOptions = LayoutOptions.StartAndExpand,
							VerticalOptions = LayoutOptions.FillAndExpand,
							Spacing = 0,
							Children = {
								this.txtWasteGroup
							}
						}
					}
				};

				// Rows are separated by borderX views in the accent color, with Spacing 1 between
				// children. Row order here is the order on screen.
				StackLayout formLayout = new StackLayout {
					Padding = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.White,
					Spacing = 1,
					Children = {
						this.lblExpiredDate,
						Settings.Styles.Pages.LayoutLine.borderX(Settings.Styles.Colors.Background.Accent, 1),
						this.lblLicenseType,
						Settings.Styles.Pages.LayoutLine.borderX(Settings.Styles.Colors.Background.Accent, 1),
						this.lblWasteGroup
					}
				};

				// The inner stack's accent background sits behind the white formLayout.
				scroll = new ScrollView{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.White,
					Padding = new Thickness(0, 0, 0, 0),
					Content = new StackLayout {
						Padding = new Thickness (0, 0, 0, 0),
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						BackgroundColor = Settings.Styles.Colors.Background.Accent,
						Spacing = 0,
						Children = {
							formLayout
						}
					}
				};

				// The header comes first and the scroll view second. The license number therefore
				// stays visible while the rows scroll.
				Content = new StackLayout {
					Padding = new Thickness(0, 0, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.White,
					Spacing = 0,
					Children = {
						this.headerLayout,
						this.scroll
					}
				};
			} catch (Exception e) { Services.Logs.Insights.Send ("Layout", e); }
		}

		/// <summary>
		/// Does nothing, so values are never refreshed when the page reappears. Showing different
		/// values needs a new page instance.
		/// </summary>
		protected override void OnAppearing ()
		{
			
		}
	}
}
