/*
 * Top-level master-detail page: the drawer menu chooses which page is shown as the detail, and a
 * tap on the drawer's logout element starts the logout flow. Each time it appears it reloads the
 * cached credential, sending the user to the login page when none exists. It fills the drawer's
 * profile and state labels from that credential or from later "User" messages. Logout asks for
 * confirmation and clears the state cache. When connected it sends an activity log to the server
 * and then logs out remotely; when offline it saves the log locally. Either way it clears the
 * credential and shows login again.
 */
using System;
using Xamarin.Forms;
using Shared.Classes;
using Shared.Classes.Cache;
using Shared.Classes.Connection;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Modules.Pages;
using Shared.Services.Logs;
using Shared.Services.WCF;
using Shared.Settings.Panels;
using Shared.Settings.Libraries;

namespace AppShared1
{
    public class RootPage : MasterDetailPage
    {
        Shared.Modules.Pages.Drawer.MainDrawer mainDrawer;
        /// <summary>
        /// Built once and reused as the modal login page on every push.
        /// </summary>
        NavigationPage NavigateLogin;

        /// <summary>
        /// Read from the device service in the constructor and later passed as both the app key and
        /// the device id of the activity log.
        /// </summary>
        string IMEI = "";
        string log = "";
        string profileName = "";
        public RootPage()
        {
            try
            {
                NavigateLogin = new NavigationPage(new LoginPage());
                mainDrawer = new Shared.Modules.Pages.Drawer.MainDrawer();

                // Activity-log text recorded at logout, built from the phone model.
                log = "Logout from " + DependencyService.Get<IMyDevice>().PhoneModel();

                IMEI = DependencyService.Get<IMyDevice>().IMEI();

                // ItemSelected also fires with null when the selection clears, which NavigateTo
                // ignores.
                mainDrawer.Menu.ItemSelected += (sender, e) => NavigateTo(e.SelectedItem as Shared.Modules.Objects.Drawer.MainDrawer);

                Master = mainDrawer;
                // Opens the first drawer entry as the initial detail page.
                NavigateTo(Shared.Classes.Components.ListViews.Drawer.Main.data[0]);

                //LOGOUT
                var logout_gesture = new TapGestureRecognizer();
                logout_gesture.Tapped += (object s, EventArgs e) =>
                {
                    // Closes the drawer before the confirmation dialog appears.
                    IsPresented = false;
                    PromptLogout();
                };

                mainDrawer.Logout.GestureRecognizers.Add(logout_gesture);

            }
            catch(Exception e)
            {
                Insights.Send("RootPage", e);
                throw e;
            }
           
        }


        protected async override void OnAppearing()
        {
            try
            {
                // Read again on every appearance, so a credential stored while the login page was
                // shown is picked up when this page appears again.
                App.cachedAccessCredential = await cxCache.AccessCredential.Collect();



                if (App.cachedAccessCredential == null)
                {
                    await Navigation.PushModalAsync(NavigateLogin);
                }
                else
                {


                    profileName = App.cachedAccessCredential.Nickname.ToUpper();

                    // Names of 50 or more characters are cut to 50 plus "...", e.g. 60 characters
                    // become 53.
                    if (profileName.Length >= 50)
                    {
                        profileName = profileName.Substring(0, 50) + "...";


                    }



                    mainDrawer.profileName.Text = profileName;
                    mainDrawer.stateName.Text = App.cachedAccessCredential.StateDesc.ToUpper();
                }

                // Unsubscribing first keeps repeated OnAppearing calls from stacking duplicate
                // "User" handlers.
                MessagingCenter.Unsubscribe<ParamPasser>(this, "User");
                MessagingCenter.Subscribe<ParamPasser>(this, "User", param =>
                {

                    if (param.stringParameter != null)
                    {

                        // Expects "nickname|state"; temp[1] needs at least one '|' in the
                        // parameter.
                        string[] temp = param.stringParameter.Split('|');

                        profileName = temp[0].ToUpper();
                        if (profileName.Length >= 50)
                        {
                            profileName = profileName.Substring(0, 50) + "...";

                        }



                        mainDrawer.profileName.Text = profileName;

                        mainDrawer.stateName.Text = temp[1].ToUpper();

                    }


                });
               
                if (Connectivity.isConnected)
                {

                    // Pending activity logs are uploaded only while connected.
                    Shared.Classes.Components.ActivityLog.Logs.Upload();
                }

            }

            catch (Exception e)
            {
                Insights.Send("OnAppearing", e);
                throw e;
            }




        }


        protected override void OnDisappearing()
        {          

            base.OnDisappearing();
        }


        /// <summary>
        /// Called from menu selection and from the constructor; TargetType needs a public
        /// parameterless constructor and must derive from Page, otherwise creation or the cast
        /// throws and the exception is rethrown after being reported.
        /// </summary>
        public void NavigateTo(Shared.Modules.Objects.Drawer.MainDrawer menu)
        {
            try
            {
                if (menu == null)
                {
                    return;
                }

                Page displayPage = (Page)Activator.CreateInstance(menu.TargetType);
             
                // A fresh NavigationPage per selection discards the previous detail's navigation
                // stack.
                Detail = new NavigationPage(displayPage);
                // Keeps the highlighted menu item in step when navigation starts from code.
                mainDrawer.Menu.SelectedItem = menu;

                IsPresented = false;
            }
            catch (Exception e)
            {
                Insights.Send("NavigateTo", e);
                throw e;
            }
        }

        /// <summary>
        /// Being async void, every failure is reported and swallowed, leaving the user on the
        /// current page.
        /// </summary>
        async void PromptLogout()
        {
            try
            {
                bool answer = await Alert.Display(Strings.promptLogoutApp, Strings.promptLogoutAppTitle, "Yes", "No");

                if (answer)
                {
                    // Credential and location are read again from the cache, since the log needs
                    // the signature, username and coordinates.
                    App.cachedAccessCredential = await cxCache.AccessCredential.Collect();
                    App.cachedLocation = await cxCache.Locations.Collect();

      

                    // The state cache is cleared in both branches before the log is sent or saved.
                    await cxCache.State.Dump();
                    

                    if (Connectivity.isConnected)
                    {
                        // Connected path: this call then runs Logout, which clears the credential
                        // and shows login.
                        SetActivityLog_Mobile(
                       App.cachedAccessCredential.Signature,
                       IMEI,
                       App.cachedAccessCredential.Username,
                       IMEI,
                        App.cachedLocation.Latitude,
                        App.cachedLocation.Longitude,
                       log);

                    }
                    else {
                        // Offline path: the log is stored with the local time, and logout finishes
                        // locally without contacting the server.
                        App.Database.SaveActivityLog(
                         App.cachedAccessCredential.Username,
                         DateTime.Now,
                         IMEI,
                          App.cachedLocation.Latitude,
                          App.cachedLocation.Longitude,
                         log);

                        await cxCache.AccessCredential.Dump();

                        await Navigation.PushModalAsync(NavigateLogin);

                    }

                }
               
               
            }
            catch (Exception e)
            {
                Insights.Send("PromptLogout", e);
            }
        }

        /// <summary>
        /// Hides the loading panel shown by SetActivityLog_Mobile, resets the drawer to its first
        /// entry, shows any server message, then clears the credential and presents login.
        /// </summary>
        async void Logout(string signature)
        {
            try
            {
                string result = await AppAgent.Logout(signature);

                LoadingPanel.Show(false);


                mainDrawer.Menu.SelectedItem = Shared.Classes.Components.ListViews.Drawer.Main.data[0];
                if (result != null)
                    Alert.Display(result, Strings.promptLogoutAppTitle, "OK");

                await cxCache.AccessCredential.Dump();

                await Navigation.PushModalAsync(NavigateLogin);
            }
            catch (Exception e)
            {
                Insights.Send("Logout", e);
            }
        }

        /// <summary>
        /// Logout runs whether the upload succeeds or throws, so a failed log upload does not block
        /// signing out.
        /// </summary>
        async void SetActivityLog_Mobile(string signature,string appKey, string userid, string deviceid, string latitude, string longitude, string activitylog)
        {
            try
            {
                LoadingPanel.Show(true);

                string result = await AppAgent.SetActivityLog_Mobile(signature,appKey, userid, deviceid, latitude, longitude, activitylog);

                Logout(signature);

            }
            catch (Exception e)
            {
                Insights.Send("SetActivityLog_Mobile", e);
                Logout(signature);
            }

        }

    }


}
