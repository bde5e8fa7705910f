/*
 * Static helpers that call two SOAP services over one shared BasicHttpBinding: endPoint2 serves
 * Logon and Logout, and endPoint serves every other call. Each public method packs its arguments
 * into a request object, turns the service's Begin/End pair into a Task with FromAsync, and races
 * that Task against a delay from TimeOut. If the call faults or the delay ends first, the loading
 * panel is hidden and an alert asks whether to retry. Retry shows the panel again and sends the
 * call on a new client. Cancel returns null, an empty string or false, depending on the method.
 * The binding, addresses and endpoints are static, so every call uses the same ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Shared.Services.Cachers;
using Account.Services.Logon_Service;
using Account.Services.Logout_Service;
using System.Security.Cryptography;
using Shared.ConnSQL;
using Shared.Settings.Panels;
using Shared.Settings.Libraries;
using Shared.ConnSQL.Table;
using AppShared1.Droid;

namespace Shared.Services.WCF
{
    /// <summary>
    /// Every member is static, so the binding and endpoints are built once, when the type is first
    /// used, and are then reused by every call in the process.
    /// </summary>
    public class AppAgent
    {
        /// <summary>
        /// Used by openConn and by every call except Logon and Logout. The endpoint fields below
        /// are built from this value. It must stay declared above them, because static initialisers
        /// run in the order they appear in the text.
        /// </summary>
        public static string pointAddress = ServiceAddress.Of("https://wcf.example/WCF_MFORCE/ExtractManager.svc");
        /// <summary>
        /// Read only by endPoint2, which only Logon and Logout use.
        /// </summary>
        public static string pointAddress2 = ServiceAddress.Of("https://wcf.example/WCF_MFORCE/AccessManager.svc");
        /// <summary>
        /// The methods here take the key as an argument. Where that argument is named appKey, it
        /// hides this field inside the method body.
        /// </summary>
        public static string appKey = "";

        /// <summary>
        /// This reads pointAddress after it has been set. If it were moved above the address
        /// fields, the endpoint would be built from a null string.
        /// </summary>
        private static EndpointAddress endPoint = new EndpointAddress(pointAddress);
        /// <summary>
        /// Depends on pointAddress2 in the same way, so the same ordering rule applies.
        /// </summary>
        private static EndpointAddress endPoint2 = new EndpointAddress(pointAddress2);
        /// <summary>
        /// One binding instance is shared by every client this class creates, so any setting
        /// changed here affects all calls.
        /// </summary>
        private static BasicHttpBinding binding = CreateBasicHttpBinding();

        /// <summary>
        /// The message and buffer limits are raised to int.MaxValue, so large result arrays are not
        /// rejected for size at the default limits.
        /// </summary>
        private static BasicHttpBinding CreateBasicHttpBinding()
		{
			try
			{
				var httpBinding = new BasicHttpBinding();
				httpBinding.Name = "basicHttpBinding";
				httpBinding.MaxBufferSize = int.MaxValue;
				httpBinding.MaxReceivedMessageSize = int.MaxValue;
				// These 30-second channel timeouts run alongside the TimeOut.Short or TimeOut.Long
				// race in each method. Whichever ends first brings up the retry prompt, because a
				// channel timeout surfaces as a faulted task.
				var timeout = new TimeSpan(0, 0, 30);
				httpBinding.SendTimeout = timeout;
				httpBinding.OpenTimeout = timeout;
				httpBinding.ReceiveTimeout = timeout;

				return httpBinding;
			}
			catch (Exception ex) { return binding; }
		}
        
        #region Account
        
        /// <summary>
        /// Returns a new client on the data endpoint with the shared binding; closing it is left to
        /// the caller. The methods below do not use this and create their own client on each
        /// attempt.
        /// </summary>
        public static ExtractManagerClient openConn()
        {
            return new ExtractManagerClient(binding, endPoint);
        }
        
        /// <summary>
        /// Returns the service's LogonResponse. It returns null when the user declines a retry or
        /// when any exception is caught, since this method swallows exceptions instead of
        /// rethrowing them.
        /// </summary>
        public static async Task<LogonResponse> Logon(string username, string password, string domain)
        {
            try
			{
                // Every field starts as an empty string and is replaced only when the matching
                // argument differs from "". A null argument is not equal to "", so it is copied in
                // as null. For example, Logon("u", "", null) sends UserName "u", Password "" and
                // Domain null.
                AccessCredentials cont = new AccessCredentials { UserName = "", Password = "", Domain = "" };
                if (username != "") { cont.UserName = username; }
                if (password != "") { cont.Password = password; }
                if (domain != "") { cont.Domain = domain; }
				// Loops until a reply arrives or the user cancels. Each pass builds a new client,
				// so an attempt never reuses a client whose earlier call may still be pending.
				while (true)
				{
					IAccessManager clientAccess = new AccessManagerClient(binding, endPoint2);
					// FromAsync adapts BeginLogon/EndLogon into a Task. An exception from
					// EndLogon, such as a service fault or channel timeout, ends up as a faulted
					// task and is not thrown at this line.
					Task<Account.Services.Logon_Service.LogonResponse> res = Task<Account.Services.Logon_Service.LogonResponse>.Factory.FromAsync<AccessCredentials>(clientAccess.BeginLogon, clientAccess.EndLogon, cont, null);

					// If the delay wins, the logon call keeps running in the background; its
					// result is never read, and the next pass starts a fresh call.
					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					// Only a task that ran to completion counts as success, so reading Result here
					// does not block. A quick fault leads to the same prompt as a timeout.
					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						// The panel is hidden while the alert is up and is shown again only if the
						// user picks Retry. After Cancel it stays hidden.
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                // Reached only after the user picks Cancel on the prompt.
                return null;
            }
            catch (Exception ex) { return null; }
        }
        
		/// <summary>
		/// Sends the session signature to the access endpoint and returns the reply string. It uses
		/// the same retry loop as Logon but is bounded by TimeOut.Short. Null means the user
		/// cancelled or an exception was caught and swallowed.
		/// </summary>
		public static async Task<string> Logout(string signature)
		{
			try
			{
				while (true)
				{
					IAccessManager clientAccess = new AccessManagerClient(binding, endPoint2);
					// The same signature is resent unchanged on every retry.
					Task<string> res = Task<string>.Factory.FromAsync<string>(clientAccess.BeginLogout, clientAccess.EndLogout, signature, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Short));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { return null; }
		}

        /// <summary>
        /// Fetches a user profile from the data endpoint. All seven arguments must be non-empty. If
        /// any is "", the loop breaks at once and null is returned with no network call and no
        /// prompt.
        /// </summary>
        public static async Task<Container_UserProfile> ListLogin(string signature, string appKey, string username, string password, string deviceID, string deviceType, string deviceBrand)
		{
			try
			{
				while (true)
				{
					// The arguments never change inside the loop, so this check only matters on
					// the first pass. A null argument is not "" and passes it.
					if (signature != "" && appKey != "" && username != "" && password != "" && deviceID != "" && deviceType != "" && deviceBrand != "")
					{
						// The username and password travel in the ID and PassKey fields. The
						// request is rebuilt on each pass with identical values.
						Container cont = new Container { Signature = signature, AppKey = appKey, ID = username, PassKey = password, DeviceID = deviceID, DeviceType = deviceType, DeviceBrand = deviceBrand };
						IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
						Task<Container_UserProfile> res = Task<Container_UserProfile>.Factory.FromAsync<Container>(clientExtract.BeginListLogin, clientExtract.EndListLogin, cont, null);

						await Task.WhenAny(res, Task.Delay(TimeOut.Long));

						if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
						{ return res.Result; }
						else
						{
							LoadingPanel.Show(false);
							bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
							if (!retry)
								break;
							LoadingPanel.Show(true);
						}
					}
					else
						break;
				}
                return null;
			}
			catch (Exception ex){ return null; }
		}

        /// <summary>
        /// Sends a user ID, a remark and device details to the SetReqAuth operation, bounded by
        /// TimeOut.Short. Exceptions are swallowed and null is returned.
        /// </summary>
        public static async Task<string> SetReqAuth(string userid, string remark, string deviceid, string devicetype, string deviceBrand)
		{
			try
			{
				while (true)
				{
                    // Unlike ListLogin, this checks for null rather than empty. Any null argument
                    // returns null without a call, while empty strings are sent as they are.
                    if (userid != null && remark != null && deviceid != null && devicetype != null && deviceBrand != null)
					{
                        Container cont = new Container { ID = userid, Remark = remark, DeviceID = deviceid, DeviceType = devicetype, DeviceBrand = String.Empty };
                        // DeviceBrand is cut to its first 255 characters. A 300-character brand is
                        // sent as its characters 0 to 254; a brand of 255 characters or fewer is
                        // sent unchanged. Signature and AppKey are not set on this request.
                        cont.DeviceBrand = (deviceBrand.Length > 255) ? deviceBrand.Substring(0, 255) : deviceBrand;
                    	IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
						Task<string> res = Task<string>.Factory.FromAsync<Container>(clientExtract.BeginSetReqAuth, clientExtract.EndSetReqAuth, cont, null);

						await Task.WhenAny(res, Task.Delay(TimeOut.Short));

						if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
						{ return res.Result; }
						else
						{
							LoadingPanel.Show(false);
							bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
							if (!retry)
								break;
							LoadingPanel.Show(true);
						}
                    }
					else
						break;
				}
                return null;
			}
			catch (Exception ex) { return null; }
		}

		#endregion Account

        /// <summary>
        /// Searches premises by ID, name and state code. Unlike the account methods, an exception
        /// here is rethrown to the caller, so null means only that the user chose Cancel.
        /// </summary>
        public static async Task<container_company[]> SearchPremise(string signature, string appkey, string premiseID, string premiseName, string state)
		{
			try
			{
                // Filters start as empty strings. ID and name are wrapped in % on both sides when
                // given, so "AB1" is sent as "%AB1%". The state code is copied as is.
                Container cont = new Container { Signature = signature, AppKey = appkey, PremiseID = String.Empty, PremiseName = String.Empty, StateCode = String.Empty };
                if (premiseID != "") { cont.PremiseID = "%" + premiseID + "%"; }
                if (premiseName != "") { cont.PremiseName = "%" + premiseName + "%"; }
                if (state != "") { cont.StateCode = state; }

				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					// The request object is built once above the loop, so every retry resends
					// identical filters.
					Task<container_company[]> res = Task<container_company[]>.Factory.FromAsync<Container>(clientExtract.BeginSearchPremise, clientExtract.EndSearchPremise, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Fetches the waste code list. The request holds only the signature and app key and is
		/// reused on each retry.
		/// </summary>
		public static async Task<Container_Transaction[]> GetWasteCode(string signature, string appKey)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginGetWasteCode, clientExtract.EndGetWasteCode, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// Fetches transactions filtered by premise, waste code, TermID, transaction type and a
        /// date range. Each filter stays "" unless its argument is non-empty, in which case it is
        /// copied unchanged. The waste code goes into ItemCode.
        /// </summary>
        public static async Task<Container_Transaction[]> ListInventoryCustom(string signature, string appKey, string premiseID, string wasteCode, string termID, string transType, string startDate, string endDate)
		{
			try
			{
                Container cont = new Container { Signature = signature, AppKey = appKey, PremiseID = "", ItemCode = "", TransType = "", TermID = "", StartDate = "", EndDate = "" };
                if (premiseID != "") { cont.PremiseID = premiseID; }
                if (wasteCode != "") { cont.ItemCode = wasteCode; }
                if (termID != "") { cont.TermID = termID; }
                if (transType != "") { cont.TransType = transType; }
                // Dates are passed through as the caller's strings. No parsing or format pattern
                // is applied here, unlike the activity-log calls.
                if (startDate != "") { cont.StartDate = startDate; }
                if (endDate != "") { cont.EndDate = endDate; }

				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginListInventoryCustom, clientExtract.EndListInventoryCustom, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
            catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// Uses the same filter handling as ListInventoryCustom, without TermID and transaction
        /// type, and calls the ListSummaryCustom operation.
        /// </summary>
        public static async Task<Container_Transaction[]> ListSummaryCustom(string signature, string appKey, string premiseID, string wasteCode, string startDate, string endDate)
		{
			try
			{
                Container cont = new Container { Signature = signature, AppKey = appKey, PremiseID = "", ItemCode = "", StartDate = "", EndDate = "" };
                if (premiseID != "") { cont.PremiseID = premiseID; }
                if (wasteCode != "") { cont.ItemCode = wasteCode; }
                if (startDate != "") { cont.StartDate = startDate; }
                if (endDate != "") { cont.EndDate = endDate; }

				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginListSummaryCustom, clientExtract.EndListSummaryCustom, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
            catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// Fetches transactions for one CNNo. An empty value is sent as "", and a null value is
        /// also copied in, because null is not "".
        /// </summary>
        public static async Task<Container_Transaction[]> ListConsignment(string signature, string appKey, string CNNo)
        {
            try
            {
                Container cont = new Container { Signature = signature, AppKey = appKey, CNNo = "" };
                if (CNNo != "") { cont.CNNo = CNNo; }

                while (true)
                {
                    IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
                    Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginListConsignment, clientExtract.EndListConsignment, cont, null);

                    await Task.WhenAny(res, Task.Delay(TimeOut.Long));

                    if (res.IsCompleted && !res.IsFaulted && !res.IsCanceled)
                    { return res.Result; }
                    else
                    {
                        LoadingPanel.Show(false);
                        bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
                        if (!retry)
                            break;
                        LoadingPanel.Show(true);
                    }
                }
                return null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// The premise name is sent exactly as given. Unlike SearchPremise and
        /// ListPremiseByBizregID, no % is added around it.
        /// </summary>
        public static async Task<container_company[]> ListGenerator(string signature, string appKey, string premisename)
        {
            try
            {
                Container cont = new Container { Signature = signature, AppKey = appKey, PremiseName = "" };
                if (premisename != "") { cont.PremiseName = premisename; }

                while (true)
                {
                    IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
                    Task<container_company[]> res = Task<container_company[]>.Factory.FromAsync<Container>(clientExtract.BeginListGenerator, clientExtract.EndListGenerator, cont, null);

                    await Task.WhenAny(res, Task.Delay(TimeOut.Long));

                    if (res.IsCompleted && !res.IsFaulted && !res.IsCanceled)
                    { return res.Result; }
                    else
                    {
                        LoadingPanel.Show(false);
                        bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
                        if (!retry)
                            break;
                        LoadingPanel.Show(true);
                    }
                }
                return null;
            }
            catch (Exception ex) { throw ex; }
        }

		/// <summary>
		/// Every filter is copied straight into the request, including empty or null values.
		/// Nothing is wrapped or replaced.
		/// </summary>
		public static async Task<container_company[]> GetNotification(string signature, string appKey, string premiseid, string premisename, string itemcode, string itemtype)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey, PremiseID = premiseid, PremiseName = premisename, ItemCode = itemcode, ItemType = itemtype };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<container_company[]> res = Task<container_company[]>.Factory.FromAsync<Container>(clientExtract.BeginGetNotification, clientExtract.EndGetNotification, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

				    if (res.IsCompleted && !res.IsFaulted && !res.IsCanceled)
    				{ return res.Result; }
				    else
				    {
					    LoadingPanel.Show(false);
					    bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
					    if (!retry)
						    break;
					    LoadingPanel.Show(true);
				    }
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// GetState, GetCity, GetArea, GetTypeOfLicense and GetLicenseCategory share one shape: the
		/// signature, the app key and at most two codes, the long timeout, null after Cancel, and
		/// exceptions rethrown.
		/// </summary>
		public static async Task<Container_Transaction[]> GetState(string signature, string appKey)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginGetState, clientExtract.EndGetState, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    					return res.Result;
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Requests the cities for one state code. The code is passed through unchanged, even if
		/// empty.
		/// </summary>
		public static async Task<Container_Transaction[]> GetCity(string signature, string appKey, string statecode)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey, StateCode = statecode };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginGetCity, clientExtract.EndGetCity, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    					return res.Result;
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// Needs both the state and the city code. Each is copied as given, with no check for empty
        /// values.
        /// </summary>
        public static async Task<Container_Transaction[]> GetArea(string signature, string appKey, string statecode, string citycode)
		{
			try
			{
                Container cont = new Container { Signature = signature, AppKey = appKey, StateCode = statecode, CityCode = citycode };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginGetArea, clientExtract.EndGetArea, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    					return res.Result;
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Fetches the licence type list using only the signature and app key.
		/// </summary>
		public static async Task<Container_Transaction[]> GetTypeOfLicense(string signature, string appKey)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginGetTypeOfLicense, clientExtract.EndGetTypeOfLicense, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    					return res.Result;
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Fetches the licence category list using only the signature and app key.
		/// </summary>
		public static async Task<Container_Transaction[]> GetLicenseCategory(string signature, string appKey)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<Container_Transaction[]> res = Task<Container_Transaction[]>.Factory.FromAsync<Container>(clientExtract.BeginGetLicenseCategory, clientExtract.EndGetLicenseCategory, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    					return res.Result;
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// The premise name is always wrapped, so an empty name is sent as "%%". The licence and
        /// vehicle numbers are wrapped only when non-empty and otherwise sent as "". For example,
        /// licenseno "123" becomes "%123%". The remaining codes are copied as given.
        /// </summary>
        public static async Task<container_company []> GetFacilityData(string signature, string appKey, string premiseid, string premisename, string statecode, string citycode, string areacode, string licenseno, string typeoflicense, string licensecategory, string vehicleno, string itemcode, string contcategory, string conttype)
		{
			try
			{
                Container cont = new Container { Signature = signature, AppKey = appKey, PremiseID = premiseid, PremiseName = "%" + premisename + "%", StateCode = statecode, CityCode = citycode, AreaCode = areacode };
                if (licenseno != "") { cont.LicenseNo = "%" + licenseno + "%"; } else { cont.LicenseNo = ""; }
                cont.TypeOfLicense = typeoflicense;
                cont.LicenseCategory = licensecategory;
                if (vehicleno != "") { cont.VehicleNo = "%" + vehicleno + "%"; } else { cont.VehicleNo = ""; }
                cont.ItemCode = itemcode;
                cont.ContType = conttype;
                cont.ContCategory = contcategory;

				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<container_company []> res = Task<container_company []>.Factory.FromAsync<Container>(clientExtract.BeginGetFacilityData, clientExtract.EndGetFacilityData, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    					return res.Result;
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Records one activity with its latitude and longitude. LogDate is the device's local time
		/// when the request is built, not when the call succeeds, so a retry resends the original
		/// timestamp.
		/// </summary>
		public static async Task<string> SetActivityLog_Mobile(string signature, string appKey, string userid, string deviceid, string latitude, string longitude, string activitylog)
		{
			try
			{
				// DateTimeFormat carries the pattern used for LogDate, so the two always travel
				// together. HH is the 24-hour hour and tt appends the AM/PM marker, so an entry
				// made at 14:05 ends in "14:05 PM".
				Container cont = new Container { Signature = signature, AppKey = appKey, ID = userid, DeviceID = deviceid, Lat = latitude, Lng = longitude, ActivityLog = activitylog, LogDate = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm tt"), DateTimeFormat = "MM/dd/yyyy HH:mm tt" };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<string> res = Task<string>.Factory.FromAsync<Container>(clientExtract.BeginSetActivityLog_Mobile, clientExtract.EndSetActivityLog_Mobile, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
					{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Sends the old and new password for a user, bounded by TimeOut.Short. After Cancel it
		/// returns "" rather than null, and exceptions are rethrown.
		/// </summary>
		public static async Task<string> updatePassword(string signature, string appKey, string userid, string oldpass, string newpass)
		{
			try
			{
				Container cont = new Container { Signature = signature, AppKey = appKey, ID = userid, PassKey = oldpass, NewPassKey = newpass };
				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<string> resAsync = Task<string>.Factory.FromAsync<Container>(clientExtract.BeginupdatePassword, clientExtract.EndupdatePassword, cont, null);

					// This uses the short timeout, as Logout and SetReqAuth do; the lookup calls
					// use TimeOut.Long.
					await Task.WhenAny(resAsync, Task.Delay(TimeOut.Short));

					if (resAsync.IsCompleted && ! resAsync.IsFaulted && ! resAsync.IsCanceled)
    				{
                        return resAsync.Result.ToString();
    				}
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
				return "";
			}
			catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// Fetches receivers for a premise. A non-empty premise ID is wrapped in % on both sides,
        /// so "P01" is sent as "%P01%".
        /// </summary>
        public static async Task<container_company[]> GetReceiver(string signature, string appkey, string premiseID)
		{
			try
			{
                Container cont = new Container { Signature = signature, AppKey = appkey, PremiseID = "" };
                if (premiseID != "") { cont.PremiseID = "%" + premiseID + "%"; }

				while (true)
				{
					IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
					Task<container_company[]> res = Task<container_company[]>.Factory.FromAsync<Container>(clientExtract.BeginGetReceiver, clientExtract.EndGetReceiver, cont, null);

					await Task.WhenAny(res, Task.Delay(TimeOut.Long));

					if (res.IsCompleted && ! res.IsFaulted && ! res.IsCanceled)
    				{ return res.Result; }
					else
					{
						LoadingPanel.Show(false);
						bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
						if (!retry)
							break;
						LoadingPanel.Show(true);
					}
				}
                return null;
			}
			catch (Exception ex) { throw ex; }
		}

        /// <summary>
        /// The premise ID is sent exactly, and only the name is wrapped, so "Depot" becomes
        /// "%Depot%". An empty value stays "".
        /// </summary>
        public static async Task<container_company[]> ListPremiseByBizregID(string signature, string appkey, string premiseID, string premiseName)
        {
            try
            {
                Container cont = new Container { Signature = signature, AppKey = appkey, PremiseID = "", PremiseName = "" };
                if (premiseID != "") { cont.PremiseID = premiseID; }
                if (premiseName != "") { cont.PremiseName = "%" + premiseName + "%"; }

                while (true)
                {
                    IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
                    Task<container_company[]> res = Task<container_company[]>.Factory.FromAsync<Container>(clientExtract.BeginListPremiseByBizregID, clientExtract.EndListPremiseByBizregID, cont, null);

                    await Task.WhenAny(res, Task.Delay(TimeOut.Long));

                    if (res.IsCompleted && !res.IsFaulted && !res.IsCanceled)
                    { return res.Result; }
                    else
                    {
                        LoadingPanel.Show(false);
                        bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
                        if (!retry)
                            break;
                        LoadingPanel.Show(true);
                    }
                }
                return null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Calls the service's GetUpdateData operation. StateCode is set only when statecode is
        /// non-empty. LogDate and DateTimeFormat are set only when lastLogin is non-empty;
        /// otherwise these fields keep whatever a new Container holds.
        /// </summary>
        public static async Task<container_company[]> UpdateDBOffline(string signature, string appkey, string statecode, string lastLogin)
        {
            try
            {
                Container cont = new Container { Signature = signature, AppKey = appkey };
                if (statecode != "") { cont.StateCode = statecode; }
                // The format sent with lastLogin is "dd/MM/yyyy", so the caller must supply
                // lastLogin day first in that shape. This pattern differs from the MM/dd/yyyy one
                // used by the activity-log calls.
                if (lastLogin != "") { cont.LogDate = lastLogin; cont.DateTimeFormat = "dd/MM/yyyy"; }

                while (true)
                {
                    IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
                    Task<container_company[]> res = Task<container_company[]>.Factory.FromAsync<Container>(clientExtract.BeginGetUpdateData, clientExtract.EndGetUpdateData, cont, null);

                    await Task.WhenAny(res, Task.Delay(TimeOut.Long));

                    if (res.IsCompleted && !res.IsFaulted && !res.IsCanceled)
                    { return res.Result; }
                    else
                    {
                        LoadingPanel.Show(false);
                        bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
                        if (!retry)
                            break;
                        LoadingPanel.Show(true);
                    }
                }
                return null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Uploads a batch of activity log entries and returns the service's bool. It returns false
        /// when the user cancels or any exception is caught, including a null list, which throws
        /// inside the foreach.
        /// </summary>
        public static async Task<bool> SaveActivityLog(string signature, string appKey, List<MOB_ACTLOG> activity)
        {
            try
            {
                List<Container> lstCont = new List<Container>();
                Container[] arrCont = new Container[0];
                // cont carries only the credentials; the log entries travel separately as the
                // second argument.
                Container cont = new Container { Signature = signature, AppKey = appKey };
                // Each entry becomes one Container, with UserID in ID, Remark in ActivityLog and
                // LogDate formatted with the same pattern as SetActivityLog_Mobile.
                foreach(MOB_ACTLOG log in activity)
                { lstCont.Add(new Container { LogID = log.LogID, ID = log.UserID, DeviceID = log.DeviceID, Lat = log.Latitude, Lng = log.Longitude, ActivityLog = log.Remark, LogDate = log.LogDate.ToString("MM/dd/yyyy HH:mm tt"), DateTimeFormat = "MM/dd/yyyy HH:mm tt" }); }
                // An empty list leaves arrCont as a zero-length array, so the call is still made,
                // with no entries, rather than with null.
                if (lstCont != null && lstCont.Count > 0) { arrCont = lstCont.ToArray(); }
                while (true)
                {
                    IExtractManager clientExtract = new ExtractManagerClient(binding, endPoint);
                    // This two-argument FromAsync overload passes the credentials first and the
                    // entries second to BeginSaveActivityLog.
                    Task<bool> res = Task<bool>.Factory.FromAsync<Container, Container[]>(clientExtract.BeginSaveActivityLog, clientExtract.EndSaveActivityLog, cont, arrCont, null);

                    await Task.WhenAny(res, Task.Delay(TimeOut.Long));

                    if (res.IsCompleted && !res.IsFaulted && !res.IsCanceled)
                        return res.Result;
                    else
                    {
                        LoadingPanel.Show(false);
                        bool retry = await Alert.Display(Strings.RTOMessage, Strings.RTOTitle, Strings.Retry, Strings.Cancel);
                        if (!retry)
                            break;
                        LoadingPanel.Show(true);
                    }
                }
                // Reached only after the user picks Cancel, so false here means the upload was not
                // confirmed.
                return false;
            }
            catch (Exception ex) { return false; }
        }
    }
}
