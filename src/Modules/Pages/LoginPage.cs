/*
 * Builds a login screen and signs the user in, either online through the AppAgent service or
 * offline against the local database. When the device is connected, the Login button or completing
 * the password field runs getSignature, which chains into Login, checkMActive, checkUserVerify,
 * SetActivityLog_Mobile and, when the local PREMISE table is empty, InsertPremiseOffline. Each
 * step stores its results in page fields that later steps read. When there is no connection,
 * LoginOffline checks the credentials locally, caches them and closes the page. OnAppearing
 * refreshes the IMEI, the cached location and the cached signature before any login runs, and
 * clears both entry fields.
 */
using Shared.Modules.Objects;
using Xamarin.Forms;
using Image = Xamarin.Forms.Image;
using Shared.Settings.Styles;
using Shared.Classes;
using Shared.Classes.Components;
using Shared.Classes.Connection;
using Shared.Classes.Dependencies.Interfaces;
using System;
using Shared.Services.Logs;
using Shared.Classes.Optimizer;
using Shared.Services.ConnSQLite;
using Shared.Settings.Libraries;
using System.Threading.Tasks;
using Shared.Settings.Panels;
using Shared.Classes.Cache;
using Shared.Services.WCF;
using System.Globalization;
using SQLite.Net;
using Shared.ConnSQL;
using Shared.ConnSQL.Table;
using Plugin.CurrentActivity;
using AppShared1;
namespace Shared.Modules.Pages
{
	public class LoginPage : ContentPage
	{
		Image imgBG, imgLogo, imgUsername, imgPassword;
		cxEntry txtUsername, txtPassword;
		cxButton BtnLogin;
		cxLabel forgotPass;
		cxPopupLayout PopUpBase;
		RelativeLayout roundPopup;
		DownloadProgress dp;
		/// <summary>
		/// Shared state for the asynchronous login chain. latitude and longitude stay "0" unless a
		/// cached location is present. log holds the device-model text built in the constructor and
		/// is sent with every activity log.
		/// </summary>
		string IMEI, signature, mActive, verifyStatus, verifyKey, stateCode, stateDesc,nickName,latitude = "0",longitude ="0", log ="";
		CultureInfo provider = CultureInfo.InvariantCulture;
		/// <summary>
		/// Local SQLite connection opened in the constructor; SetActivityLog_Mobile queries it to
		/// decide whether premises must be downloaded.
		/// </summary>
		SQLiteConnection database;
		/// <summary>
		/// Profile from the last online login. It is reset to an empty container when the account
		/// is inactive, written to the local user-login table, and its UserID is used for the
		/// last-sync record.
		/// </summary>
		Container_UserProfile contRes;
		/// <summary>
		/// Result of the local credential lookup; it is null when the lookup finds no match.
		/// </summary>
		CONTAINER_USERLOGIN contLoginOffline;
		public LoginPage ()
		{
			try{
				#region Downloading Report
				dp = new DownloadProgress();
				#endregion
				// The whole constructor runs inside one try block, so an exception here or
				// anywhere below skips the rest of the UI construction and the event wiring.
				database = DependencyService.Get<ISQLite>().GetConnection(Shared.Settings.Libraries.Enumerables.Version.Same);
				// Built once per page instance and passed unchanged to both the online and the
				// offline activity logs.
				log = "Login using " + DependencyService.Get<IMyDevice>().PhoneModel();
				#region NavigationBar
				NavigationPage.SetHasNavigationBar(this, false);
				#endregion
				#region Initiaize UI
				// Root canvas that stacks the background, logo, entry rows and button by
				// proportional position.
				AbsoluteLayout layoutBase = new AbsoluteLayout{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.Transparent,
				};

				imgBG = new Image{
					Source = Shared.Classes.Optimizer.Image.FromFile("bg_login"),
					Aspect = Aspect.AspectFill,
				};

				imgLogo = new Image{
					Source = Shared.Classes.Optimizer.Image.FromFile("ic_eswis_logo"),
					Aspect = Aspect.AspectFill,
				};
				AbsoluteLayout layoutUsername = new AbsoluteLayout{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
				};
				// ARGB hex value giving a half-transparent white tile behind the username icon.
				var boxIconUsername = new BoxView{
					Color = Color.FromHex("7fffffff"),
					HeightRequest = 60,
					WidthRequest = 60,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				imgUsername = new Image{
					Source = Shared.Classes.Optimizer.Image.FromFile("username_icon"),
					Aspect = Aspect.AspectFill
				};
				// The tile is pinned to the top-left, and the icon below is centred (0.5, 0.5)
				// over it, so the icon sits in the middle of the 60x60 tile.
				AbsoluteLayout.SetLayoutFlags(boxIconUsername, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(boxIconUsername, new Rectangle(0f, 0f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				AbsoluteLayout.SetLayoutFlags(imgUsername, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(imgUsername, new Rectangle(0.5f, 0.5f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				layoutUsername.Children.Add(boxIconUsername);
				layoutUsername.Children.Add(imgUsername);
				AbsoluteLayout layoutEntryUsername = new AbsoluteLayout{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
				};
				var boxEntryUsername = new BoxView{
					Color = Color.FromHex("7fffffff"),
					HeightRequest = 60,
					WidthRequest = 200,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				// Device.OnPlatform takes iOS, Android and Windows Phone values in that order,
				// giving widths of 175, 195 and 0. Input is capped at 30 characters.
				txtUsername = new cxEntry{
					Placeholder = "Username",
					TextColor = Color.Gray,
					WidthRequest = Device.OnPlatform(175, 195, 0),
					FontFamily = Fonts.BaseLight,
					PlaceholderTextColor = Color.Gray,
					FontSize = 20,
					MaxLength = 30,
				};
				AbsoluteLayout.SetLayoutFlags(boxEntryUsername, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(boxEntryUsername, new Rectangle(0f, 0f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				AbsoluteLayout.SetLayoutFlags(txtUsername, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(txtUsername, new Rectangle(0.5f, 0.5f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				layoutEntryUsername.Children.Add(boxEntryUsername);
				layoutEntryUsername.Children.Add(txtUsername);
				// Puts the icon tile and the entry tile side by side, 4 units apart.
				StackLayout rowUsername = new StackLayout {
					Spacing = 4,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal,
					Children = {
						layoutUsername,
						layoutEntryUsername
					}
				};

				AbsoluteLayout layoutPassword = new AbsoluteLayout{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
				};
				// The password row repeats the username row's structure: a translucent icon tile
				// plus an entry tile.
				var boxIconPassword = new BoxView{
					Color = Color.FromHex("7fffffff"),
					HeightRequest = 60,
					WidthRequest = 60,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				imgPassword = new Image{
					Source = Shared.Classes.Optimizer.Image.FromFile("password_icon"),
					Aspect = Aspect.AspectFill
				};
				AbsoluteLayout.SetLayoutFlags(boxIconPassword, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(boxIconPassword, new Rectangle(0f, 0f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				AbsoluteLayout.SetLayoutFlags(imgPassword, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(imgPassword, new Rectangle(0.5f, 0.5f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				layoutPassword.Children.Add(boxIconPassword);
				layoutPassword.Children.Add(imgPassword);
				AbsoluteLayout layoutEntryPassword = new AbsoluteLayout{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
				};
				var boxEntryPassword = new BoxView{
					Color = Color.FromHex("7fffffff"),
					HeightRequest = 60,
					WidthRequest = 200,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				// Same sizing as the username entry, but the text is masked.
				txtPassword = new cxEntry{
					Placeholder = "Password",
					TextColor = Color.Gray,
					WidthRequest = Device.OnPlatform(175, 195, 0),
					IsPassword = true,
					FontFamily = Fonts.BaseLight,
					PlaceholderTextColor = Color.Gray,
					FontSize = 20,
					MaxLength = 30,
				};
				AbsoluteLayout.SetLayoutFlags(boxEntryPassword, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(boxEntryPassword, new Rectangle(0f, 0f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				AbsoluteLayout.SetLayoutFlags(txtPassword, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(txtPassword, new Rectangle(0.5f, 0.5f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				layoutEntryPassword.Children.Add(boxEntryPassword);
				layoutEntryPassword.Children.Add(txtPassword);
				StackLayout rowPassword = new StackLayout {
					Spacing = 4,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal,
					Children = {
						layoutPassword,
						layoutEntryPassword
					}
				};
				BtnLogin = new cxButton {
					Text = "Login",
					TextColor = Color.White,
					FontSize = 20,
					FontFamily = Fonts.Base,
					BackgroundColor = Colors.Background.Dark,
					HeightRequest = 50,
					WidthRequest = 265,

				};
				// Stacks the username row above the password row; the stack is then placed as one
				// block on the canvas.
				StackLayout layoutEntry = new StackLayout{
					Spacing = 8,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Children = {
						rowUsername,
						rowPassword
					}
				};

				forgotPass = new cxLabel{ 
					Text = "Forgot password?",
					FontSize = 16,
					FontFamily = Fonts.BaseLight,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
				};

				StackLayout layoutButton = new StackLayout{
					Spacing = 8,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Children = {
						BtnLogin
					}
				};
				// The All flags with bounds (0, 0, 1, 1) stretch the background over the whole
				// canvas.
				AbsoluteLayout.SetLayoutFlags(imgBG, AbsoluteLayoutFlags.All);
				AbsoluteLayout.SetLayoutBounds(imgBG, new Rectangle(0, 0, 1, 1));

				AbsoluteLayout.SetLayoutFlags(imgLogo, AbsoluteLayoutFlags.PositionProportional);
				// Centred horizontally at 15% of the height; the entries are placed at 55% and the
				// button at 90%.
				AbsoluteLayout.SetLayoutBounds(imgLogo, new Rectangle(0.5, 0.15, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

				AbsoluteLayout.SetLayoutFlags(layoutEntry, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(layoutEntry, new Rectangle(0.5, 0.55, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

				AbsoluteLayout.SetLayoutFlags(layoutButton, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(layoutButton, new Rectangle(0.5, 0.90, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

				layoutBase.Children.Add(imgBG);
				layoutBase.Children.Add(imgLogo);
				layoutBase.Children.Add(layoutEntry);
				layoutBase.Children.Add(layoutButton);

				StackLayout layout = new StackLayout{
					BackgroundColor = Colors.Background.Accent,
					Spacing = 0,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Children = {
						layoutBase
					}
				};
				// Wrapping the page in the popup layout lets InsertPremiseOffline show the
				// download progress over it with ShowPopup and DismissPopup.
				PopUpBase = new cxPopupLayout{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Content = new StackLayout{
						Children = {
							layout
						}
					}
				};
				// The progress view is built once here and wrapped in a 275x150 rounded frame. It
				// is only shown during a premise download.
				StackLayout layoutDownload = dp.Download();
				roundPopup = cxRoundLayout.Inflate(layoutDownload, 275, 150, 30, 5, Color.Black, Color.Black);
				Content = new StackLayout{
					BackgroundColor = Colors.Background.Accent,
					Spacing = 0,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Children = {
						PopUpBase
					}
				};
				#endregion
				#region UI Event
				// Pressing return in the username field moves focus to the password field instead
				// of submitting.
				txtUsername.Completed += ((sender, e) => {
					txtPassword.Focus();
				});

				// Both submit routes use the same connectivity check. Online login always sends
				// the fixed domain string. Offline login is started without awaiting it.
				txtPassword.Completed += ((sender, e) => {
					if (Connectivity.isConnected) {
						getSignature(txtUsername.Text, txtPassword.Text, "elritra");
					} else {
						LoginOffline(txtUsername.Text, txtPassword.Text);
					}
				});

				BtnLogin.Clicked += ((sender, e) => {
					if (Connectivity.isConnected) {
						getSignature(txtUsername.Text, txtPassword.Text, "elritra");
					} else {
						LoginOffline(txtUsername.Text, txtPassword.Text);
					}
				});
				#endregion
			}catch(Exception ex){
				// Layout failures are only reported; the page is left with whatever content was
				// built before the exception.
				Insights.Send("Layout", ex);
			}
		}
		/// <summary>
		/// Shows the loading panel and leaves it visible on success, because Login and the steps
		/// after it hide it. A null logon and an empty signature both hide the panel and raise the
		/// same signature alert.
		/// </summary>
		private async void getSignature(string username, string password, string domain)
		{
			try{
				LoadingPanel.Show();
				var logon = await AppAgent.Logon(username, password, domain);
				if (logon != null)
				{
					if(!string.IsNullOrEmpty(logon.Signature)){
						string phoneModel =  DependencyService.Get<IMyDevice>().PhoneModel();
						// The IMEI is read again here, because Login passes it both as the app key
						// and as the device ID, with device type "2".
						IMEI = DependencyService.Get<IMyDevice>().IMEI();
						signature = logon.Signature;  
						// Not awaited, because Login is async void and handles its own errors.
						Login(signature, IMEI, username, password,IMEI,"2",phoneModel);
					}else{
						LoadingPanel.Show(false);
						Alert.Display(Strings.ViolationSignatureMessage, Strings.ViolationSignatureTitle, "OK");
					}
				}else{
					LoadingPanel.Show(false);
					Alert.Display(Strings.ViolationSignatureMessage, Strings.ViolationSignatureTitle, "OK");
				}
			}catch (Exception ex){
				Insights.Send("getSignature", ex);
				LoadingPanel.Show(false);
				Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
			}
		}
		/// <summary>
		/// Copies the profile fields that the later steps read: stateCode, stateDesc and nickName
		/// for caching, and contRes for the user-login insert. A null profile is treated as a wrong
		/// username or password.
		/// </summary>
		private async void Login(string signature, string appKey, string username, string password, string deviceID, string deviceType, string deviceBrand)
		{
			try{
				var userProfile = await AppAgent.ListLogin(signature, appKey, username, password, deviceID, deviceType, deviceBrand);

				if (userProfile != null)
				{
					mActive = userProfile.mActive;
					verifyStatus = userProfile.VerifyStatus;
					verifyKey = userProfile.VerifyKey;
					stateCode = userProfile.StateCode;
					stateDesc = userProfile.StateDesc;
					nickName = userProfile.Nickname;
					contRes = userProfile;
					// The profile is cached before the active check, so an inactive account's
					// profile is stored too.
					await cxCache.UserProfile.Store (cxCache.UserProfile.container (userProfile));

					// Only the value "-1" counts as inactive; see checkMActive.
					if (checkMActive(mActive)){
						checkUserVerify(verifyStatus, verifyKey);
					}else{
						LoadingPanel.Show(false);
						// Clears the stored profile so nothing from an inactive account is later
						// inserted as a user login.
						contRes = new Container_UserProfile();
						Alert.Display(Strings.ViolationDOEMessage, Strings.ViolationDOETitle, "OK");
					}
				}else{
					LoadingPanel.Show(false);
					Alert.Display(Strings.InvalidUserPassMessage, Strings.InvalidUserPassTitle, "OK");
				}
			}catch (Exception ex){
				Insights.Send("Login", ex);
				LoadingPanel.Show(false);
				Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
			}
		}
		/// <summary>
		/// Empty username or password strings are rejected before the loading panel appears.
		/// Otherwise the local lookup runs, and the code waits 2 seconds before acting on the
		/// result.
		/// </summary>
		private async Task LoginOffline(string userid, string password){
			try{
				if(userid != "" && password != ""){
					LoadingPanel.Show();
					contLoginOffline = App.Database.LoginOffline(userid,password);
					await Task.Delay(2000);
					if(contLoginOffline != null){
						// No server signature exists offline, so an empty signature is cached. The
						// IMEI comes from the last OnAppearing.
						await cxCache.AccessCredential.Store (cxCache.AccessCredential.container (
							"", 
							IMEI, 
							txtUsername.Text.Trim (), 
							txtPassword.Text.Trim (), 
							contLoginOffline.StateCode, 
							contLoginOffline.StateDesc, 
							DateTime.Now.ToString("dd/MM/yyyy"), 
							contLoginOffline.Nickname));

						// Falls back to the "0" defaults when no location has been cached.
						if(AppShared1.App.cachedLocation != null){
							latitude = AppShared1.App.cachedLocation.Latitude.ToString ();
							longitude = AppShared1.App.cachedLocation.Longitude.ToString ();
						}
						// Offline logins are recorded in the local activity log rather than sent
						// to the server.
						App.Database.SaveActivityLog(txtUsername.Text.Trim (), DateTime.Now, IMEI, latitude, longitude, log);
						LoadingPanel.Show(false);
						await Navigation.PopModalAsync(true);	
					}else{
						LoadingPanel.Show(false);
						Alert.Display(Strings.InvalidUserPassMessage, Strings.InvalidUserPassTitle, "OK");
					}
				}else{
					Alert.Display(Strings.InvalidUserPassMessage, Strings.InvalidUserPassTitle, "OK");
				}
			}catch (Exception ex){
				// Offline errors go to ErrorLog and show no alert, unlike the online steps, which
				// report to Insights.
				ErrorLog.Save("LoginOffline", ex);
			}
		}
		/// <summary>
		/// Returns false only for the exact string "-1". For example, "-1" gives false, while "0",
		/// "1" and null all give true.
		/// </summary>
		private bool checkMActive(string mActive){
			bool bCheckMActive = false;
			try{
				if(mActive != "-1"){
					bCheckMActive = true;
				}else{
					bCheckMActive = false;
				}
				return bCheckMActive;
			}catch (Exception ex){
				Insights.Send ("checkMActive", ex);
				return bCheckMActive;
			}
		}
		/// <summary>
		/// Picks the next screen from the verify status. "0" with a non-empty key opens the
		/// pending-approval activation page, and "1" continues to the server activity log. Anything
		/// else opens the access-request page; that includes "0" with an empty key.
		/// </summary>
		private async void checkUserVerify(string userVerify, string verifyKey){
			try{
				if (userVerify == "0" && verifyKey != ""){
					LoadingPanel.Show(false);
					await Navigation.PushAsync(new ActivationPage(Enumerables.UserStatus.PendingApproval, txtUsername.Text, IMEI, "2"), true);
				}else if(userVerify == "1"){
					// Location is refreshed from the app cache here, because OnAppearing may have
					// loaded it after the page was built.
					if(AppShared1.App.cachedLocation != null){
						latitude = AppShared1.App.cachedLocation.Latitude.ToString ();
						longitude = AppShared1.App.cachedLocation.Longitude.ToString ();
					}
					SetActivityLog_Mobile(signature, IMEI, txtUsername.Text, IMEI, latitude, longitude,log);
				}else{
					LoadingPanel.Show(false);
					await Navigation.PushAsync(new ActivationPage(Enumerables.UserStatus.AccessRequest, txtUsername.Text, IMEI, "2"), true);
				}
			}catch (Exception ex){
				Insights.Send("checkUserVerify", ex);
			}
		}
		/// <summary>
		/// Hides the loading panel as soon as the server answers. A null response ends the chain
		/// silently, leaving the user on the login page with no alert.
		/// </summary>
		private async void SetActivityLog_Mobile(string signature, string appKey, string userid, string deviceid, string latitude 
			, string longitude, string activitylog)
		{
			try{
				var response = await AppAgent.SetActivityLog_Mobile(signature, appKey, userid, deviceid, latitude, longitude, activitylog);

				LoadingPanel.Show(false);
				if (response != null ){
					// LIMIT 100 only tests whether any premises exist locally; the rows are not
					// used further.
					var premises = database.Query <PREMISE> ("SELECT * FROM PREMISE LIMIT 100");
					if (premises.Count > 0){
						// Existing premises mean no download is needed, so the credentials and
						// signature are cached and the login finishes here.
						await cxCache.AccessCredential.Store (cxCache.AccessCredential.container (
							signature, 
							IMEI, 
							txtUsername.Text.Trim (), 
							txtPassword.Text.Trim (), 
							stateCode, 
							stateDesc, 
							DateTime.Now.ToString("dd/MM/yyyy"), 
							nickName));

						await cxCache.SignatureAppkey.Store (cxCache.SignatureAppkey.container (
							signature, 
							IMEI, 
							nickName, 
							stateDesc));

						App.Database.InsertUserLogin(contRes);
						// Subscribers to "User" receive the nickname and state description joined
						// by a pipe. For example, nickname "ab" and state "cd" give "ab|cd".
						MessagingCenter.Send (new ParamPasser {
							stringParameter = nickName + "|" + stateDesc
						}, "User");
						await Navigation.PopModalAsync(true);
					}else{
						// With no local premises, the premises for the user's state are downloaded
						// first, and that method finishes the login.
						InsertPremiseOffline(signature, IMEI, stateCode);
					}
				}
			}catch (Exception ex){
				Insights.Send("SetActivityLog_Mobile", ex);
				LoadingPanel.Show(false);
				Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
			}
		}
		/// <summary>
		/// Downloads the premises for the state into the local database while showing progress. It
		/// then caches the credentials and closes the page, even when the download fails or
		/// statecode is empty.
		/// </summary>
		private async void InsertPremiseOffline(string signature, string appkey, string statecode){
			try{
				int counter = 1;
				double progress = 1;
				bool downloaded = false;
				if(statecode != ""){
					LoadingPanel.Show();
					// The two empty search arguments leave the search limited to the state code.
					container_company[] res = await AppAgent.SearchPremise(signature, appkey,"", "", statecode);
					LoadingPanel.Show(false);
					string msg, title;
					if(res != null && res.Length >0){
						dp.txtTitle.Text = "Downloading Record(s)";
						dp.txtTotalFiles.Text = res.Length.ToString();
						PopUpBase.ShowPopup(roundPopup);
						// Each record's fields are converted to strings and inserted one at a
						// time. The 25 ms pause after each insert gives the progress label and bar
						// a chance to redraw.
						foreach ( container_company val in res) {
							string id = val.ID.ToString();
							string name = val.Name.ToString();
							string address = val.Address.ToString();
							string licenseno = val.LicenseNo.ToString();
							string typelicense = val.TypeOfLicense.ToString();
							string wastegroup = val.WasteGroup.ToString();
							string telno = val.TelNo.ToString();
							string faxno = val.FaxNo.ToString();
							string expireddate = val.ExpiredDate.ToString();
							string postcode = val.PostalCode.ToString();
							string state = val.State.ToString();
							App.Database.InsertToLocalDB(Enumerables.InsertOfflineDB.Premise,id,name,address,licenseno,typelicense,wastegroup,telno,faxno,expireddate,postcode,state);
							dp.txtUpdatingFile.Text = counter.ToString();
							// The float casts prevent integer division. For example, counter 3 of
							// 12 gives 0.25, where integer division would give 0 until the last
							// record.
							progress = ((float)counter/(float)res.Length); 
							dp.downloadBar.ProgressTo(progress, 1, Easing.Linear);
							counter = counter+1;
							await Task.Delay(25);
						}
						msg = "Records successfully downloaded";
						title = "Download Succeed";
						downloaded = true;
					}else{
						msg = "Records failed to download";
						title = "Download Failed";
					}
					// A short pause so the full bar is visible before the popup is dismissed and
					// the result alert appears.
					await Task.Delay(250);
					PopUpBase.DismissPopup();
					Alert.Display(msg, title, "OK");
				}
				// Reached after both a successful and a failed download, so the login completes
				// either way.
				await cxCache.AccessCredential.Store (cxCache.AccessCredential.container (
					signature, 
					IMEI, 
					txtUsername.Text.Trim (), 
					txtPassword.Text.Trim (), 
					stateCode, 
					stateDesc, 
					DateTime.Now.ToString("dd/MM/yyyy"), 
					nickName));
				
				await cxCache.SignatureAppkey.Store (cxCache.SignatureAppkey.container (
					signature, 
					IMEI, 
					nickName, 
					stateDesc));
			
				App.Database.InsertUserLogin(contRes);
				// The last-sync time is recorded only when records were actually inserted; an
				// empty or failed download leaves it unset.
				if(downloaded)
					App.Database.InsertLastSync(contRes.UserID, DateTime.Now);
				MessagingCenter.Send (new ParamPasser {
					stringParameter = nickName + "|" + stateDesc
				}, "User");
				await Navigation.PopModalAsync(true);	
			}catch (Exception ex){
				Insights.Send("InsertPremiseOffline", ex);
				LoadingPanel.Show(false);
				PopUpBase.DismissPopup();
				Alert.Display(Strings.RequestFailedMessage, Strings.RequestFailedTitle, "OK");
			}
		}
		protected override bool OnBackButtonPressed ()
		{
			PromptQuit ();
			// Returning true consumes the back press, so the page never closes by itself.
			// PromptQuit decides what happens.
			return true;
		}

		private async void PromptQuit(){
			try{
				bool response = await Alert.Display(Strings.promptQuitApp, Strings.promptQuitAppTitle, "Yes", "No");
				// The app closes only when the user answers Yes on Android; on other platforms Yes
				// has no effect.
				if (response == true && Device.OS == TargetPlatform.Android) {
					DependencyService.Get<IGadget> ().Close_App ();
				}
			}catch (Exception ex){
				Shared.Services.Logs.Insights.Send("PromptQuit",ex);
			}
		}
		/// <summary>
		/// Runs each time the page is shown. It loads the IMEI and cached location that the login
		/// steps use, takes the nickname from the cached signature when there is one, and clears
		/// any previously typed credentials.
		/// </summary>
		protected override async void OnAppearing () 
		{
			try {
				IMEI = DependencyService.Get<IMyDevice>().IMEI();
				var locations = await cxCache.Locations.Collect ();
				AppShared1.App.cachedLocation = locations;
				ISignatureAppkey signatureAppkey = await cxCache.SignatureAppkey.Collect ();
				AppShared1.App.cacheSignatureAppkey = signatureAppkey;
				if(AppShared1.App.cacheSignatureAppkey != null){
					nickName = AppShared1.App.cacheSignatureAppkey.Nickname;
				}
				txtUsername.Text = "";
				txtPassword.Text = "";
			} catch (Exception ex) {
				Insights.Send("OnAppearing", ex);
			}    
		}
	}
}
