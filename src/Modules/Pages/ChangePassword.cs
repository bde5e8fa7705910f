/*
 * Builds a password-change screen with three masked entries and a bottom submit bar, and sends the
 * change to the server. A tap on the bar checks connectivity and compares the old password with
 * the cached credential. It then checks the two new entries and calls UpdatePassword. On the
 * server's success reply, UpdatePassword writes the new password into the cached credential and
 * calls getSignature, which logs on again and stores the returned signature in both caches.
 * getSignature reads the credential fields that the tap handler loads, so those must be filled
 * first.
 */
using Shared.Classes.Cache;
using Shared.Classes.Components;
using Shared.Classes.Components.Toolbar;
using Shared.Classes.Connection;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Settings.Libraries;
using Shared.Settings.Panels;
using Shared.Settings.Styles;
using Shared.Settings.Styles.Pages;
using System;
using Xamarin.Forms;

namespace Shared.Modules.Pages
{
    public class ChangePassword : ContentPage
    {
        /// <summary>
        /// Filled from the cache on each submit tap and refreshed in UpdatePassword; getSignature
        /// reads its AppKey, Username, StateCode, StateDesc and Nickname when rebuilding the cache
        /// entries.
        /// </summary>
        IAccessCredential cachedAccessCredential;
        /// <summary>
        /// Also filled on each submit tap; getSignature reads its Nickname, so it must be loaded
        /// before the logon succeeds.
        /// </summary>
        ISignatureAppkey cachedSignatureAppkey;

        private cxEntry txtOldPass;
        private cxEntry txtNewPass;
        private cxEntry txtConfirmPass;

        /// <summary>
        /// Each wrapper stacks one entry above a 1-unit accent line that serves as its underline.
        /// </summary>
        StackLayout oldPassLayout;
        StackLayout newPassLayout;
        StackLayout confirmPassLayout;

        StackLayout allLayout;
        StackLayout btnSubmit;

        /// <summary>
        /// Builds the whole layout and wires every handler here. OnAppearing does nothing, so
        /// nothing is reloaded when the page is shown again.
        /// </summary>
        public ChangePassword()
        {
            // Any exception while building is reported under "Layout" and the constructor still
            // returns, leaving only the parts assigned before the failure.
            try
            {
                //Setting up Nav and Toolbar
                Title = "Change Password";
                NavigationPage.SetHasBackButton(this, true);
                // Device.OnPlatform takes its values in iOS, Android, Windows Phone order, so the
                // entry is 175 wide on iOS, 250 on Android and 0 on Windows Phone.
                txtOldPass = new cxEntry
                {
                    Placeholder = "Old Password",
                    TextColor = Color.Gray,
                    WidthRequest = Device.OnPlatform<int>(175, 250, 0),
                    FontFamily = Fonts.BaseLight,
                    PlaceholderTextColor = Colors.Background.DarkGray,
                    BackgroundColor = Color.White,
                    FontSize = Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsPassword = true
                };
                txtNewPass = new cxEntry
                {
                    Placeholder = "New Password",
                    TextColor = Color.Gray,
                    WidthRequest = Device.OnPlatform<int>(175, 250, 0),
                    FontFamily = Fonts.BaseLight,
                    PlaceholderTextColor = Colors.Background.DarkGray,
                    BackgroundColor = Color.White,
                    FontSize = Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsPassword = true
                };
                txtConfirmPass = new cxEntry
                {
                    Placeholder = "Confirm Password",
                    TextColor = Color.Gray,
                    WidthRequest = Device.OnPlatform<int>(175, 250, 0),
                    FontFamily = Fonts.BaseLight,
                    PlaceholderTextColor = Colors.Background.DarkGray,
                    BackgroundColor = Color.White,
                    FontSize = Sizes.Font.Base,
                    Alignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsPassword = true
                };

                // Thickness is left, top, right, bottom: the first row gets 30 on top, and each
                // later row's 15 top plus the previous row's 15 bottom leaves a 30 gap between
                // rows.
                oldPassLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(30, 30, 30, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White,

                    Children =
                    {
                        txtOldPass,
                        LayoutLine.borderX(Colors.Background.Accent, 1),
                    }
                };
                newPassLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(30, 15, 30, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White,

                    Children =
                    {
                        txtNewPass,
                        LayoutLine.borderX(Colors.Background.Accent, 1),
                    }
                };
                confirmPassLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(30, 15, 30, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.White,

                    Children =
                    {
                        txtConfirmPass,
                        LayoutLine.borderX(Colors.Background.Accent, 1),
                    }
                };
                // FillAndExpand here takes the spare height, which pushes the submit bar, set to
                // End, to the bottom of the page.
                allLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,

                    Children =
                    {
                        oldPassLayout,
                        newPassLayout,
                        confirmPassLayout
                    }
                };

                Label lbl_btnSubmit = new cxLabel
                {
                    Text = "Submit",
                    TextColor = Color.White,
                    FontSize = 20,
                    FontFamily = Fonts.BaseBoldSemi,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                // A tapped StackLayout acts as the button: 40 high with 5 padding above and below,
                // leaving 30 for the label.
                btnSubmit = new StackLayout
                {
                    Padding = new Thickness(0, 5, 0, 5),
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = Colors.Background.Dark,
                    Children =
                    {
                        lbl_btnSubmit
                    }
                };

                Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        allLayout,
                        btnSubmit,
                    }
                };

                //Adding Toolbar
                ToolbarItem TBreset = Toolbar.Primary("Reset", "ic_recycle_bin.png", new Command(() => ResetFields()));
                // The Reset item runs ResetFields through a Command, clearing all three entries at
                // once.
                ToolbarItems.Add(TBreset);

                //Txtbox enter act
                txtOldPass.Completed += (sender, e) => FocusNewPassword(sender, e);
                // Enter on the old field moves focus to the new field, and Enter there moves to
                // the confirm field. The confirm field has no Completed handler, so Enter there
                // does not submit.
                txtNewPass.Completed += (sender, e) => FocusConfirmPassword(sender, e);

                //Btn
                var tapBtnSubmit = new TapGestureRecognizer();
                tapBtnSubmit.NumberOfTapsRequired = 1;
                // The checks run in a fixed order and only the first failing one shows its alert:
                // connectivity, then old password, then both new fields filled, then the two new
                // fields equal.
                tapBtnSubmit.Tapped += async (object s, EventArgs e) => {

                    if (Connectivity.isConnected == true)
                    {
                        // Both cache entries are reloaded on every tap so the comparison and the
                        // later calls see the latest stored values.
                        cachedAccessCredential = await cxCache.AccessCredential.Collect();
                        cachedSignatureAppkey = await cxCache.SignatureAppkey.Collect();

                        // The old password is checked only against the cached copy, before any
                        // server call. For example, typing anything other than the stored value
                        // stops here with "Incorrect password."
                        if (txtOldPass.Text == cachedAccessCredential.Password)
                        {
                            // IsNullOrEmpty also rejects a field that was never typed into, whose
                            // Text is still null, as well as one cleared to "" by Reset.
                            if (!string.IsNullOrEmpty(txtNewPass.Text) && !string.IsNullOrEmpty(txtConfirmPass.Text))
                            {
                                // For example, "abc" against "abd" fails here and UpdatePassword
                                // is never called.
                                if (txtNewPass.Text == txtConfirmPass.Text)
                                {
                                    // UpdatePassword is async void, so the handler returns at once
                                    // and the result is shown later by UpdatePassword itself.
                                    UpdatePassword(cachedAccessCredential.Signature, cachedAccessCredential.AppKey, cachedAccessCredential.Username, txtOldPass.Text, txtNewPass.Text);
                                }
                                else
                                {
                                    Alert.Display("Password do not match.", "Invalid Password", "OK");
                                }
                            }
                            else
                            {
                                Alert.Display("Please fill in New Password and Confirm Password.", "Invalid Password", "OK");
                            }
                        }
                        else
                        {
                            Alert.Display("Incorrect password.", "Invalid Password", "OK");
                        }
                    }
                    else
                    {
                        Alert.Display(Strings.NoConnectionMessage, Strings.NoConnectionTitle, "OK");
                    }
                };
                btnSubmit.GestureRecognizers.Add(tapBtnSubmit);
            }
            catch (Exception err)
            {
                Insights.Send("Layout", err);
            }
        }

        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// Sends the change with the cached signature and app key. Only the exact reply "Password
        /// Successfully Updated" counts as success; any other non-null reply is shown to the user
        /// as it stands.
        /// </summary>
        async void UpdatePassword(string signature, string appKey, string username, string oldPass, string newPass)
        {
            try
            {
                LoadingPanel.Show(true);
                var res = await AppAgent.updatePassword(signature, appKey, username, oldPass, newPass);

                // The panel is hidden before the reply is inspected and again in the catch, so it
                // closes on every path.
                LoadingPanel.Show(false);
                // A null reply ends the call quietly, with no alert.
                if (res != null)
                {
                    if (res == "Password Successfully Updated")
                    {
                        // The credential is collected again and only its Password replaced, so its
                        // other fields stay as stored.
                        cachedAccessCredential = await cxCache.AccessCredential.Collect();
                        cachedAccessCredential.Password = txtNewPass.Text;
                        await cxCache.AccessCredential.Store(cachedAccessCredential);
                        // Logging on again with the new password obtains a fresh signature. The
                        // domain is passed as a fixed literal.
                        getSignature(cachedAccessCredential.Username, txtNewPass.Text, "elritra");
                    }
                    else
                    {
                        Alert.Display(res, "Update Password", "OK");
                    }
                }
            }
            catch (Exception err)
            {
                Insights.Send("UpdatePassword", err);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Completes the change by logging on and saving the new signature into both cache entries.
        /// It shows the success alert only when a non-empty signature comes back.
        /// </summary>
        async void getSignature(string username, string password, string domain)
        {
            try
            {
                LoadingPanel.Show(true);
                var logon = await AppAgent.Logon(username, password, domain);

                LoadingPanel.Show(false);
                if (logon != null)
                {
                    // A null reply and a null or empty signature both end in the same signature
                    // alert, and neither cache entry is rewritten.
                    if (logon.Signature != null && logon.Signature != "")
                    {
                        var signature = logon.Signature;
                        // The stored date is today's date written day/month/four-digit year with
                        // leading zeros, so day 5 of month 3 begins "05/03/".
                        await cxCache.AccessCredential.Store(cxCache.AccessCredential.container(signature, cachedAccessCredential.AppKey, cachedAccessCredential.Username, txtNewPass.Text, cachedAccessCredential.StateCode, cachedAccessCredential.StateDesc, DateTime.Now.ToString("dd/MM/yyyy"), cachedSignatureAppkey.Nickname));
                        // Written after the credential entry, so a failure here leaves the
                        // credential updated while this entry keeps the old signature.
                        await cxCache.SignatureAppkey.Store(cxCache.SignatureAppkey.container(signature, cachedAccessCredential.AppKey, cachedAccessCredential.Nickname, cachedAccessCredential.StateDesc));
                        Alert.Display("Password updated successfully.", "Password Updated", "OK");
                    }
                    else
                    {
                        Alert.Display(Strings.ViolationSignatureMessage, Strings.ViolationSignatureTitle, "OK");
                    }
                }
                else
                {
                    Alert.Display(Strings.ViolationSignatureMessage, Strings.ViolationSignatureTitle, "OK");
                }
            }
            catch (Exception err)
            {
                Insights.Send("getSignature", err);
                LoadingPanel.Show(false);
                Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
            }
        }

        /// <summary>
        /// Returning true stops the platform's own back handling; PromptBack pops the page itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PromptBack();

            return true;
        }

        /// <summary>
        /// Asks a yes/no question and closes the app through the IGadget dependency only when the
        /// answer is Yes and the platform is Android; on other platforms a Yes does nothing.
        /// </summary>
        async void PromptQuit()
        {
            try
            {
                bool answer = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");

                if (answer == true && Device.OS == TargetPlatform.Android)
                {
                    DependencyService.Get<IGadget>().Close_App();
                }
            }
            catch (Exception err)
            {
                Insights.Send("PromptQuit", err);
            }
        }

        async void PromptBack()
        {
            try
            {
                // The pop is animated, and any navigation exception is reported rather than
                // thrown.
                await Navigation.PopAsync(true);
            }
            catch (Exception err)
            {
                Insights.Send("PromptBack", err);
            }
        }

        /// <summary>
        /// Setting "" rather than null makes the tap handler's empty check fail until the fields
        /// are filled again.
        /// </summary>
        void ResetFields()
        {
            //Reset Btn
            txtOldPass.Text = "";
            txtNewPass.Text = "";
            txtConfirmPass.Text = "";
        }
        void FocusNewPassword(object sender, EventArgs e)
        {
            txtNewPass.Focus();
        }
        void FocusConfirmPassword(object sender, EventArgs e)
        {
            txtConfirmPass.Focus();
        }
        /// <summary>
        /// Runs the same checks, in the same order, as the lambda added to the submit bar.
        /// </summary>
        async void SubmitTapped(object s, EventArgs e)
        {
            if (Connectivity.isConnected == true)
            {
                cachedAccessCredential = await cxCache.AccessCredential.Collect();
                cachedSignatureAppkey = await cxCache.SignatureAppkey.Collect();

                if (txtOldPass.Text == cachedAccessCredential.Password)
                {
                    // A Text that is still null is not equal to "" and so passes this test; the
                    // next comparison then decides.
                    if (txtNewPass.Text != "" && txtConfirmPass.Text != "")
                    {
                        if (txtNewPass.Text == txtConfirmPass.Text)
                        {
                            UpdatePassword(cachedAccessCredential.Signature, cachedAccessCredential.AppKey, cachedAccessCredential.Username, txtOldPass.Text, txtNewPass.Text);
                        }
                        else
                        {
                            Alert.Display("Password do not match.", "Invalid Password", "OK");
                        }
                    }
                    else
                    {
                        Alert.Display("Please fill in New Password and Confirm Password.", "Invalid Password", "OK");
                    }
                }
                else
                {
                    Alert.Display("Incorrect password.", "Invalid Password", "OK");
                }
            }
            else
            {
                Alert.Display(Strings.NoConnectionMessage, Strings.NoConnectionTitle, "OK");
            }
        }
    }
}
