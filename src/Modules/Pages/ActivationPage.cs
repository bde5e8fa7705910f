/*
 * Shows an account activation form whose state depends on the user status passed in, and sends the
 * typed remark as an activation request through AppAgent.SetReqAuth. The constructor builds a
 * status banner, a remark editor and a Submit button, and wires the button to SetReqAuth.
 * OnAppearing then restyles those same controls each time the page is shown: it enables the form
 * for AccessRequest and locks it for PendingApproval. SetReqAuth shows a loading panel while the
 * request runs, reports the outcome in an alert, and pops the page. The hardware back button is
 * consumed and replaced by an explicit pop.
 */
using System;

using Xamarin.Forms;

using Shared.Classes.Components;
using Shared.Classes.Dependencies.Interfaces;

using Shared.Modules.Extends;
using Shared.Services.WCF;

using Shared.Settings.Images;
using Shared.Settings.Colors;
using Shared.Settings.Fonts;
using Shared.Settings.Sizes;
using Shared.Settings.Pages;
using Shared.Settings.Styles;
using Shared.Settings.Lengths;
using Shared.Settings.Panels;

using Shared.Constants.Libraries;
using Shared.Settings.Libraries;
using Plugin.Connectivity;
using static Shared.Settings.Libraries.Enumerables;

using Shared.Helpers;
using Shared.Services.Logs;

namespace Shared.Modules.Pages
{
    public class ActivationPage : ContentPage
    {
        private string contPageTitle = "";
        /// <summary>
        /// Read only by OnAppearing to choose between the editable and locked form states; it is
        /// set once in the constructor.
        /// </summary>
        private Shared.Settings.Libraries.Enumerables.UserStatus contUserStatus;

        private string contRemark = "";
        /// <summary>
        /// Resolved once, when the page object is created, through the platform's IMyDevice
        /// service, and sent as the devicebrand argument of every request.
        /// </summary>
        private string deviceBrand = DependencyService.Get<IMyDevice>().PhoneModel();

        private StackLayout statusLayout;
        private StackLayout remarkLayout;
        private StackLayout btnLayout;

        /// <summary>
        /// The editor, button and status label are kept as fields because OnAppearing changes their
        /// text, colours and enabled state after construction.
        /// </summary>
        private cxEditor txtRemark;
        private cxButton btnSubmit;
        private cxLabel lblStatus;

        /// <summary>
        /// username, deviceid and devicetype are not stored as fields; the Submit handler's lambda
        /// captures them and passes them to SetReqAuth on each click.
        /// </summary>
        public ActivationPage (Shared.Settings.Libraries.Enumerables.UserStatus userStatus, string username, string deviceid, string devicetype)
        {
            // An exception while building the layout is only logged under "Layout", so the page
            // can end up with partial or no content.
            try
            {
                this.Title = "Activation";

                this.contUserStatus = userStatus;

                // Starts with empty text; OnAppearing fills it in for the two handled statuses,
                // and any other status leaves the banner blank.
                this.lblStatus = new cxLabel
                {
                    Text = "",
                    FontSize = 25,
                    FontFamily = Fonts.BaseLight,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                this.lblStatus.TextColor = Color.White;

                this.statusLayout = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(20, 10, 20, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,

                    Children =
                        {
                            lblStatus
                        }
                };
                // A default colour that OnAppearing replaces for AccessRequest; PendingApproval
                // uses this same DarkGray.
                this.statusLayout.BackgroundColor = Colors.Background.DarkGray;

                this.txtRemark = new cxEditor
                {
                    Text = "",
                    FontFamily = Fonts.BaseLight,
                    FontSize = Sizes.Font.Base,
                    TextColor = Color.Black,

                    Alignment = TextAlignment.Start,

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    BackgroundColor = Colors.Background.GrayLight
                };
                // Enabled by default, so a status other than AccessRequest or PendingApproval
                // leaves the form usable.
                this.txtRemark.IsEnabled = true;

                this.remarkLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(15, 15, 15, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,

                    BackgroundColor = Color.White,

                    HeightRequest = 150,

                    Children =
                        {
                            this.txtRemark
                        }
                };

                this.btnSubmit = new cxButton
                {
                    Text = "Submit",
                    TextColor = Color.White,
                    FontSize = 20,
                    FontFamily = Fonts.Base,
                    HeightRequest = 50,
                    WidthRequest = 265
                };
                // Like the editor, the button starts enabled and styled for submission until
                // OnAppearing decides otherwise.
                this.btnSubmit.IsEnabled = true;
                this.btnSubmit.TextColor = Color.White;
                this.btnSubmit.BackgroundColor = Colors.Background.Dark;

                this.btnLayout = new StackLayout
                {
                    Spacing = 0,

                    Padding = new Thickness(10, 20, 10, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    
                    HeightRequest = 50,

                    BackgroundColor = Color.White,

                    Children =
                    {
                        btnSubmit
                    }
                };

                // Stacks, top to bottom: the status banner, an instruction label, the remark box
                // and the button row.
                this.Content = new StackLayout
                {
                    Spacing = 0,

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                    BackgroundColor = Color.White,

                    Children =
                    {
                        statusLayout,

                        new StackLayout
                        {
                            Spacing = 0,

                            Padding = new Thickness(20, 10, 20, 10),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,

                            BackgroundColor = Color.White,

                            Children =
                            {
                                new cxLabel
                                {
                                    Text = "Please fill in below form to request activation of your account.",
                                    FontSize = Sizes.Font.Base,
                                    FontFamily = Fonts.BaseLight,
                                    TextColor = Color.Black,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    HorizontalTextAlignment = TextAlignment.Start,
                                    VerticalTextAlignment = TextAlignment.Start
                                }
                            }
                        },

                        remarkLayout,

                        btnLayout
                    }
                };

                // Validates the remark before any network call; only a non-blank remark reaches
                // SetReqAuth.
                this.btnSubmit.Clicked += (sender, e) =>
                {
                    // Text is checked for null before Trim, which would throw on null; a null,
                    // empty or whitespace-only remark such as "   " (trimmed to "") all give the
                    // same alert.
                    if (this.txtRemark.Text != null)
                    {
                        this.contRemark = txtRemark.Text.Trim();

                        if (this.contRemark != "")
                        {
                            // Sends the trimmed remark, so leading and trailing spaces never reach
                            // the server.
                            SetReqAuth(username, this.contRemark, deviceid, devicetype, this.deviceBrand);
                        }
                        else
                        {
                            Alert.Display("Please fill in the activation request form.", "Failed to Send Activation Request", "OK");
                        }
                    }
                    else 
                    {
                        Alert.Display("Please fill in the activation request form.", "Failed to Send Activation Request", "OK");
                    }
                };
            }
            catch (Exception ex)
            {
                Insights.Send("Layout", ex);
            }
        }


        /// <summary>
        /// Runs on every appearance, not only the first, so the banner and the form's enabled state
        /// are reapplied from contUserStatus each time.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            { 
                // AccessRequest: the accent banner, with the editor and button enabled so a
                // request can be written and sent.
                if (this.contUserStatus == UserStatus.AccessRequest)
                {
                    this.lblStatus.Text = "Access Request";
                    this.lblStatus.TextColor = Color.White;
                    this.statusLayout.BackgroundColor = Shared.Settings.Styles.Colors.Background.Accent;

                    this.txtRemark.IsEnabled = true;
                    this.btnSubmit.IsEnabled = true;
                    this.btnSubmit.TextColor = Color.White;
                    this.btnSubmit.BackgroundColor = Shared.Settings.Styles.Colors.Background.Dark;
                }
                else if (this.contUserStatus == UserStatus.PendingApproval) 
                {
                    // PendingApproval: the editor and button are disabled and the button is greyed
                    // with black text, so a second request cannot be sent while one awaits
                    // approval.
                    this.lblStatus.Text = "Pending Approval";
                    this.lblStatus.TextColor = Color.White;
                    this.statusLayout.BackgroundColor = Shared.Settings.Styles.Colors.Background.DarkGray;

                    this.txtRemark.IsEnabled = false;
                    this.btnSubmit.IsEnabled = false;
                    this.btnSubmit.TextColor = Color.Black;
                    this.btnSubmit.BackgroundColor = Shared.Settings.Styles.Colors.Background.DarkGray;
                }
            }
            catch (Exception ex)
            {
                Insights.Send("OnAppearing", ex);
            }
        }

        /* -------------------------------------------------------------------------------------------------- */ 
        /* Code Segment Begin: Data Mgmt */
        /* -------------------------------------------------------------------------------------------------- */
        private async void SetReqAuth(string userid, string remark, string deviceid, string devicetype, string devicebrand)
        {
            // The loading panel covers the awaited call. A null result gives no alert and no
            // navigation, so the page stays open with its panel hidden.
            try
            {
                LoadingPanel.Show(true);
                string result = await AppAgent.SetReqAuth(userid, remark, deviceid, devicetype, devicebrand);
                // Hidden before the result is examined so the outcome alert is not shown under the
                // panel; an exception skips this line, so the catch hides it as well.
                LoadingPanel.Show(false);

                if (result != null)
                {
                    // Only the exact string "Success" counts as success; any other non-null text,
                    // including a different letter case, takes the failure branch.
                    switch (result)
                    {
                        case "Success":
                            Alert.Display("Activation request successfully submitted.", "Send Request Succeed", "OK");
                            break;
                        default:
                            Alert.Display("Activation request failed to send. Please try again.", "Send Request Failed", "OK");
                            break;
                    }

                    // The page is popped after both the success and the failure alert, so the user
                    // must reopen it to retry.
                    await this.Navigation.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                Insights.Send("SetReqAuth", ex);
                // Repeats the hide from the normal path because an exception thrown by the awaited
                // call bypasses that line.
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }
        /* -------------------------------------------------------------------------------------------------- */ 
        /* Code Segment End: Data Mgmt */
        /* -------------------------------------------------------------------------------------------------- */


        /* -------------------------------------------------------------------------------------------------- */ 
        /* Code Segment Begin: Event - Back Handling */
        /* -------------------------------------------------------------------------------------------------- */
        protected override bool OnBackButtonPressed()
        {
            // PromptBack is async void, so it returns once the pop has started, and the handler
            // reports the back press as handled at once.
            PromptBack();

            // Returning true stops the platform's default back behaviour; the pop started by
            // PromptBack takes its place.
            return true;
        }

        private async void PromptQuit()
        {
            try
            {
                // Awaits the Yes/No choice; the result is true only when "Yes" is chosen.
                bool isAnswer = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");

                if (isAnswer == true)
                {
                    // The app is closed only on Android, through the platform IGadget service; on
                    // other platforms a "Yes" answer does nothing.
                    if (Xamarin.Forms.Device.OS == TargetPlatform.Android)
                    {
                        DependencyService.Get<IGadget>().Close_App();
                    }
                }
            }
            catch (Exception ex)
            {
                Insights.Send("PromptQuit", ex);
            }
        }

        private async void PromptBack()
        {
            try
            {
                // Pops this page with animation; a failure is logged rather than thrown back into
                // OnBackButtonPressed.
                await this.Navigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                Insights.Send("PromptBack", ex);
            }
        }
        /* -------------------------------------------------------------------------------------------------- */ 
        /* Code Segment End: Event - Back Handling */
        /* -------------------------------------------------------------------------------------------------- */
    }
}
