#pragma warning disable 1591

namespace AppShared1.Droid {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExtractManagerClient : System.ServiceModel.ClientBase<IExtractManager>, IExtractManager {
        
        private BeginOperationDelegate onBeginListInventoryByIDDelegate;
        
        private EndOperationDelegate onEndListInventoryByIDDelegate;
        
        private System.Threading.SendOrPostCallback onListInventoryByIDCompletedDelegate;
        
        private BeginOperationDelegate onBeginListLicensedTransporterDelegate;
        
        private EndOperationDelegate onEndListLicensedTransporterDelegate;
        
        private System.Threading.SendOrPostCallback onListLicensedTransporterCompletedDelegate;
        
        private BeginOperationDelegate onBeginListWasteCodeByLicenseDelegate;
        
        private EndOperationDelegate onEndListWasteCodeByLicenseDelegate;
        
        private System.Threading.SendOrPostCallback onListWasteCodeByLicenseCompletedDelegate;
        
        private BeginOperationDelegate onBeginListWasteCodeByWGNotificationDelegate;
        
        private EndOperationDelegate onEndListWasteCodeByWGNotificationDelegate;
        
        private System.Threading.SendOrPostCallback onListWasteCodeByWGNotificationCompletedDelegate;
        
        private BeginOperationDelegate onBeginListNotificationHDRDelegate;
        
        private EndOperationDelegate onEndListNotificationHDRDelegate;
        
        private System.Threading.SendOrPostCallback onListNotificationHDRCompletedDelegate;
        
        private BeginOperationDelegate onBeginListNotificationDTLDelegate;
        
        private EndOperationDelegate onEndListNotificationDTLDelegate;
        
        private System.Threading.SendOrPostCallback onListNotificationDTLCompletedDelegate;
        
        private BeginOperationDelegate onBeginListAdjustmentDelegate;
        
        private EndOperationDelegate onEndListAdjustmentDelegate;
        
        private System.Threading.SendOrPostCallback onListAdjustmentCompletedDelegate;
        
        private BeginOperationDelegate onBeginListInventoryDelegate;
        
        private EndOperationDelegate onEndListInventoryDelegate;
        
        private System.Threading.SendOrPostCallback onListInventoryCompletedDelegate;
        
        private BeginOperationDelegate onBeginListTransporterDelegate;
        
        private EndOperationDelegate onEndListTransporterDelegate;
        
        private System.Threading.SendOrPostCallback onListTransporterCompletedDelegate;
        
        private BeginOperationDelegate onBeginListRecieverDelegate;
        
        private EndOperationDelegate onEndListRecieverDelegate;
        
        private System.Threading.SendOrPostCallback onListRecieverCompletedDelegate;
        
        private BeginOperationDelegate onBeginListSubmittedConsignHDRDelegate;
        
        private EndOperationDelegate onEndListSubmittedConsignHDRDelegate;
        
        private System.Threading.SendOrPostCallback onListSubmittedConsignHDRCompletedDelegate;
        
        private BeginOperationDelegate onBeginListSubmittedConsignDTLDelegate;
        
        private EndOperationDelegate onEndListSubmittedConsignDTLDelegate;
        
        private System.Threading.SendOrPostCallback onListSubmittedConsignDTLCompletedDelegate;
        
        private BeginOperationDelegate onBeginListLoginDelegate;
        
        private EndOperationDelegate onEndListLoginDelegate;
        
        private System.Threading.SendOrPostCallback onListLoginCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetReqAuthDelegate;
        
        private EndOperationDelegate onEndSetReqAuthDelegate;
        
        private System.Threading.SendOrPostCallback onSetReqAuthCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetFacilityDataDelegate;
        
        private EndOperationDelegate onEndGetFacilityDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetFacilityDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchPremiseDelegate;
        
        private EndOperationDelegate onEndSearchPremiseDelegate;
        
        private System.Threading.SendOrPostCallback onSearchPremiseCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNotificationDelegate;
        
        private EndOperationDelegate onEndGetNotificationDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotificationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetStateDelegate;
        
        private EndOperationDelegate onEndGetStateDelegate;
        
        private System.Threading.SendOrPostCallback onGetStateCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCityDelegate;
        
        private EndOperationDelegate onEndGetCityDelegate;
        
        private System.Threading.SendOrPostCallback onGetCityCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAreaDelegate;
        
        private EndOperationDelegate onEndGetAreaDelegate;
        
        private System.Threading.SendOrPostCallback onGetAreaCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetTypeOfLicenseDelegate;
        
        private EndOperationDelegate onEndGetTypeOfLicenseDelegate;
        
        private System.Threading.SendOrPostCallback onGetTypeOfLicenseCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLicenseCategoryDelegate;
        
        private EndOperationDelegate onEndGetLicenseCategoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetLicenseCategoryCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetWasteCodeDelegate;
        
        private EndOperationDelegate onEndGetWasteCodeDelegate;
        
        private System.Threading.SendOrPostCallback onGetWasteCodeCompletedDelegate;
        
        private BeginOperationDelegate onBeginListInventoryCustomDelegate;
        
        private EndOperationDelegate onEndListInventoryCustomDelegate;
        
        private System.Threading.SendOrPostCallback onListInventoryCustomCompletedDelegate;
        
        private BeginOperationDelegate onBeginListSummaryCustomDelegate;
        
        private EndOperationDelegate onEndListSummaryCustomDelegate;
        
        private System.Threading.SendOrPostCallback onListSummaryCustomCompletedDelegate;
        
        private BeginOperationDelegate onBeginListConsignmentDelegate;
        
        private EndOperationDelegate onEndListConsignmentDelegate;
        
        private System.Threading.SendOrPostCallback onListConsignmentCompletedDelegate;
        
        private BeginOperationDelegate onBeginListGeneratorDelegate;
        
        private EndOperationDelegate onEndListGeneratorDelegate;
        
        private System.Threading.SendOrPostCallback onListGeneratorCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetActivityLog_MobileDelegate;
        
        private EndOperationDelegate onEndSetActivityLog_MobileDelegate;
        
        private System.Threading.SendOrPostCallback onSetActivityLog_MobileCompletedDelegate;
        
        private BeginOperationDelegate onBeginupdatePasswordDelegate;
        
        private EndOperationDelegate onEndupdatePasswordDelegate;
        
        private System.Threading.SendOrPostCallback onupdatePasswordCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetReceiverDelegate;
        
        private EndOperationDelegate onEndGetReceiverDelegate;
        
        private System.Threading.SendOrPostCallback onGetReceiverCompletedDelegate;
        
        private BeginOperationDelegate onBeginListPremiseByBizregIDDelegate;
        
        private EndOperationDelegate onEndListPremiseByBizregIDDelegate;
        
        private System.Threading.SendOrPostCallback onListPremiseByBizregIDCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUpdateDataDelegate;
        
        private EndOperationDelegate onEndGetUpdateDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetUpdateDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveActivityLogDelegate;
        
        private EndOperationDelegate onEndSaveActivityLogDelegate;
        
        private System.Threading.SendOrPostCallback onSaveActivityLogCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ExtractManagerClient() {
        }
        
        public ExtractManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<ListInventoryByIDCompletedEventArgs> ListInventoryByIDCompleted;
        
        public event System.EventHandler<ListLicensedTransporterCompletedEventArgs> ListLicensedTransporterCompleted;
        
        public event System.EventHandler<ListWasteCodeByLicenseCompletedEventArgs> ListWasteCodeByLicenseCompleted;
        
        public event System.EventHandler<ListWasteCodeByWGNotificationCompletedEventArgs> ListWasteCodeByWGNotificationCompleted;
        
        public event System.EventHandler<ListNotificationHDRCompletedEventArgs> ListNotificationHDRCompleted;
        
        public event System.EventHandler<ListNotificationDTLCompletedEventArgs> ListNotificationDTLCompleted;
        
        public event System.EventHandler<ListAdjustmentCompletedEventArgs> ListAdjustmentCompleted;
        
        public event System.EventHandler<ListInventoryCompletedEventArgs> ListInventoryCompleted;
        
        public event System.EventHandler<ListTransporterCompletedEventArgs> ListTransporterCompleted;
        
        public event System.EventHandler<ListRecieverCompletedEventArgs> ListRecieverCompleted;
        
        public event System.EventHandler<ListSubmittedConsignHDRCompletedEventArgs> ListSubmittedConsignHDRCompleted;
        
        public event System.EventHandler<ListSubmittedConsignDTLCompletedEventArgs> ListSubmittedConsignDTLCompleted;
        
        public event System.EventHandler<ListLoginCompletedEventArgs> ListLoginCompleted;
        
        public event System.EventHandler<SetReqAuthCompletedEventArgs> SetReqAuthCompleted;
        
        public event System.EventHandler<GetFacilityDataCompletedEventArgs> GetFacilityDataCompleted;
        
        public event System.EventHandler<SearchPremiseCompletedEventArgs> SearchPremiseCompleted;
        
        public event System.EventHandler<GetNotificationCompletedEventArgs> GetNotificationCompleted;
        
        public event System.EventHandler<GetStateCompletedEventArgs> GetStateCompleted;
        
        public event System.EventHandler<GetCityCompletedEventArgs> GetCityCompleted;
        
        public event System.EventHandler<GetAreaCompletedEventArgs> GetAreaCompleted;
        
        public event System.EventHandler<GetTypeOfLicenseCompletedEventArgs> GetTypeOfLicenseCompleted;
        
        public event System.EventHandler<GetLicenseCategoryCompletedEventArgs> GetLicenseCategoryCompleted;
        
        public event System.EventHandler<GetWasteCodeCompletedEventArgs> GetWasteCodeCompleted;
        
        public event System.EventHandler<ListInventoryCustomCompletedEventArgs> ListInventoryCustomCompleted;
        
        public event System.EventHandler<ListSummaryCustomCompletedEventArgs> ListSummaryCustomCompleted;
        
        public event System.EventHandler<ListConsignmentCompletedEventArgs> ListConsignmentCompleted;
        
        public event System.EventHandler<ListGeneratorCompletedEventArgs> ListGeneratorCompleted;
        
        public event System.EventHandler<SetActivityLog_MobileCompletedEventArgs> SetActivityLog_MobileCompleted;
        
        public event System.EventHandler<updatePasswordCompletedEventArgs> updatePasswordCompleted;
        
        public event System.EventHandler<GetReceiverCompletedEventArgs> GetReceiverCompleted;
        
        public event System.EventHandler<ListPremiseByBizregIDCompletedEventArgs> ListPremiseByBizregIDCompleted;
        
        public event System.EventHandler<GetUpdateDataCompletedEventArgs> GetUpdateDataCompleted;
        
        public event System.EventHandler<SaveActivityLogCompletedEventArgs> SaveActivityLogCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListInventoryByID(string ID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListInventoryByID(ID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IExtractManager.EndListInventoryByID(System.IAsyncResult result) {
            return base.Channel.EndListInventoryByID(result);
        }
        
        private System.IAsyncResult OnBeginListInventoryByID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ID = ((string)(inValues[0]));
            return ((IExtractManager)(this)).BeginListInventoryByID(ID, callback, asyncState);
        }
        
        private object[] OnEndListInventoryByID(System.IAsyncResult result) {
            string retVal = ((IExtractManager)(this)).EndListInventoryByID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListInventoryByIDCompleted(object state) {
            if ((this.ListInventoryByIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListInventoryByIDCompleted(this, new ListInventoryByIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListInventoryByIDAsync(string ID) {
            this.ListInventoryByIDAsync(ID, null);
        }
        
        public void ListInventoryByIDAsync(string ID, object userState) {
            if ((this.onBeginListInventoryByIDDelegate == null)) {
                this.onBeginListInventoryByIDDelegate = new BeginOperationDelegate(this.OnBeginListInventoryByID);
            }
            if ((this.onEndListInventoryByIDDelegate == null)) {
                this.onEndListInventoryByIDDelegate = new EndOperationDelegate(this.OnEndListInventoryByID);
            }
            if ((this.onListInventoryByIDCompletedDelegate == null)) {
                this.onListInventoryByIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListInventoryByIDCompleted);
            }
            base.InvokeAsync(this.onBeginListInventoryByIDDelegate, new object[] {
                        ID}, this.onEndListInventoryByIDDelegate, this.onListInventoryByIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListLicensedTransporter(string Signature, string AppKey, string BranchName, string ContractNo, string RegNo, string LocID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListLicensedTransporter(Signature, AppKey, BranchName, ContractNo, RegNo, LocID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListLicensedTransporter(System.IAsyncResult result) {
            return base.Channel.EndListLicensedTransporter(result);
        }
        
        private System.IAsyncResult OnBeginListLicensedTransporter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string BranchName = ((string)(inValues[2]));
            string ContractNo = ((string)(inValues[3]));
            string RegNo = ((string)(inValues[4]));
            string LocID = ((string)(inValues[5]));
            return ((IExtractManager)(this)).BeginListLicensedTransporter(Signature, AppKey, BranchName, ContractNo, RegNo, LocID, callback, asyncState);
        }
        
        private object[] OnEndListLicensedTransporter(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListLicensedTransporter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListLicensedTransporterCompleted(object state) {
            if ((this.ListLicensedTransporterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListLicensedTransporterCompleted(this, new ListLicensedTransporterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListLicensedTransporterAsync(string Signature, string AppKey, string BranchName, string ContractNo, string RegNo, string LocID) {
            this.ListLicensedTransporterAsync(Signature, AppKey, BranchName, ContractNo, RegNo, LocID, null);
        }
        
        public void ListLicensedTransporterAsync(string Signature, string AppKey, string BranchName, string ContractNo, string RegNo, string LocID, object userState) {
            if ((this.onBeginListLicensedTransporterDelegate == null)) {
                this.onBeginListLicensedTransporterDelegate = new BeginOperationDelegate(this.OnBeginListLicensedTransporter);
            }
            if ((this.onEndListLicensedTransporterDelegate == null)) {
                this.onEndListLicensedTransporterDelegate = new EndOperationDelegate(this.OnEndListLicensedTransporter);
            }
            if ((this.onListLicensedTransporterCompletedDelegate == null)) {
                this.onListLicensedTransporterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListLicensedTransporterCompleted);
            }
            base.InvokeAsync(this.onBeginListLicensedTransporterDelegate, new object[] {
                        Signature,
                        AppKey,
                        BranchName,
                        ContractNo,
                        RegNo,
                        LocID}, this.onEndListLicensedTransporterDelegate, this.onListLicensedTransporterCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListWasteCodeByLicense(string Signature, string AppKey, string LocID, string CompanyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListWasteCodeByLicense(Signature, AppKey, LocID, CompanyID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListWasteCodeByLicense(System.IAsyncResult result) {
            return base.Channel.EndListWasteCodeByLicense(result);
        }
        
        private System.IAsyncResult OnBeginListWasteCodeByLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string LocID = ((string)(inValues[2]));
            string CompanyID = ((string)(inValues[3]));
            return ((IExtractManager)(this)).BeginListWasteCodeByLicense(Signature, AppKey, LocID, CompanyID, callback, asyncState);
        }
        
        private object[] OnEndListWasteCodeByLicense(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListWasteCodeByLicense(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListWasteCodeByLicenseCompleted(object state) {
            if ((this.ListWasteCodeByLicenseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListWasteCodeByLicenseCompleted(this, new ListWasteCodeByLicenseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListWasteCodeByLicenseAsync(string Signature, string AppKey, string LocID, string CompanyID) {
            this.ListWasteCodeByLicenseAsync(Signature, AppKey, LocID, CompanyID, null);
        }
        
        public void ListWasteCodeByLicenseAsync(string Signature, string AppKey, string LocID, string CompanyID, object userState) {
            if ((this.onBeginListWasteCodeByLicenseDelegate == null)) {
                this.onBeginListWasteCodeByLicenseDelegate = new BeginOperationDelegate(this.OnBeginListWasteCodeByLicense);
            }
            if ((this.onEndListWasteCodeByLicenseDelegate == null)) {
                this.onEndListWasteCodeByLicenseDelegate = new EndOperationDelegate(this.OnEndListWasteCodeByLicense);
            }
            if ((this.onListWasteCodeByLicenseCompletedDelegate == null)) {
                this.onListWasteCodeByLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListWasteCodeByLicenseCompleted);
            }
            base.InvokeAsync(this.onBeginListWasteCodeByLicenseDelegate, new object[] {
                        Signature,
                        AppKey,
                        LocID,
                        CompanyID}, this.onEndListWasteCodeByLicenseDelegate, this.onListWasteCodeByLicenseCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListWasteCodeByWGNotification(string Signature, string AppKey, string LocID, string TransNo, string WasteCode, string WasteType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListWasteCodeByWGNotification(Signature, AppKey, LocID, TransNo, WasteCode, WasteType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListWasteCodeByWGNotification(System.IAsyncResult result) {
            return base.Channel.EndListWasteCodeByWGNotification(result);
        }
        
        private System.IAsyncResult OnBeginListWasteCodeByWGNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string LocID = ((string)(inValues[2]));
            string TransNo = ((string)(inValues[3]));
            string WasteCode = ((string)(inValues[4]));
            string WasteType = ((string)(inValues[5]));
            return ((IExtractManager)(this)).BeginListWasteCodeByWGNotification(Signature, AppKey, LocID, TransNo, WasteCode, WasteType, callback, asyncState);
        }
        
        private object[] OnEndListWasteCodeByWGNotification(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListWasteCodeByWGNotification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListWasteCodeByWGNotificationCompleted(object state) {
            if ((this.ListWasteCodeByWGNotificationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListWasteCodeByWGNotificationCompleted(this, new ListWasteCodeByWGNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListWasteCodeByWGNotificationAsync(string Signature, string AppKey, string LocID, string TransNo, string WasteCode, string WasteType) {
            this.ListWasteCodeByWGNotificationAsync(Signature, AppKey, LocID, TransNo, WasteCode, WasteType, null);
        }
        
        public void ListWasteCodeByWGNotificationAsync(string Signature, string AppKey, string LocID, string TransNo, string WasteCode, string WasteType, object userState) {
            if ((this.onBeginListWasteCodeByWGNotificationDelegate == null)) {
                this.onBeginListWasteCodeByWGNotificationDelegate = new BeginOperationDelegate(this.OnBeginListWasteCodeByWGNotification);
            }
            if ((this.onEndListWasteCodeByWGNotificationDelegate == null)) {
                this.onEndListWasteCodeByWGNotificationDelegate = new EndOperationDelegate(this.OnEndListWasteCodeByWGNotification);
            }
            if ((this.onListWasteCodeByWGNotificationCompletedDelegate == null)) {
                this.onListWasteCodeByWGNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListWasteCodeByWGNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginListWasteCodeByWGNotificationDelegate, new object[] {
                        Signature,
                        AppKey,
                        LocID,
                        TransNo,
                        WasteCode,
                        WasteType}, this.onEndListWasteCodeByWGNotificationDelegate, this.onListWasteCodeByWGNotificationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListNotificationHDR(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListNotificationHDR(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListNotificationHDR(System.IAsyncResult result) {
            return base.Channel.EndListNotificationHDR(result);
        }
        
        private System.IAsyncResult OnBeginListNotificationHDR(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string BeginDate = ((string)(inValues[2]));
            string EndDate = ((string)(inValues[3]));
            string CompanyID = ((string)(inValues[4]));
            string LocID = ((string)(inValues[5]));
            return ((IExtractManager)(this)).BeginListNotificationHDR(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, callback, asyncState);
        }
        
        private object[] OnEndListNotificationHDR(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListNotificationHDR(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListNotificationHDRCompleted(object state) {
            if ((this.ListNotificationHDRCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListNotificationHDRCompleted(this, new ListNotificationHDRCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListNotificationHDRAsync(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID) {
            this.ListNotificationHDRAsync(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, null);
        }
        
        public void ListNotificationHDRAsync(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, object userState) {
            if ((this.onBeginListNotificationHDRDelegate == null)) {
                this.onBeginListNotificationHDRDelegate = new BeginOperationDelegate(this.OnBeginListNotificationHDR);
            }
            if ((this.onEndListNotificationHDRDelegate == null)) {
                this.onEndListNotificationHDRDelegate = new EndOperationDelegate(this.OnEndListNotificationHDR);
            }
            if ((this.onListNotificationHDRCompletedDelegate == null)) {
                this.onListNotificationHDRCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListNotificationHDRCompleted);
            }
            base.InvokeAsync(this.onBeginListNotificationHDRDelegate, new object[] {
                        Signature,
                        AppKey,
                        BeginDate,
                        EndDate,
                        CompanyID,
                        LocID}, this.onEndListNotificationHDRDelegate, this.onListNotificationHDRCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListNotificationDTL(string Signature, string AppKey, string TransNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListNotificationDTL(Signature, AppKey, TransNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListNotificationDTL(System.IAsyncResult result) {
            return base.Channel.EndListNotificationDTL(result);
        }
        
        private System.IAsyncResult OnBeginListNotificationDTL(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string TransNo = ((string)(inValues[2]));
            return ((IExtractManager)(this)).BeginListNotificationDTL(Signature, AppKey, TransNo, callback, asyncState);
        }
        
        private object[] OnEndListNotificationDTL(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListNotificationDTL(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListNotificationDTLCompleted(object state) {
            if ((this.ListNotificationDTLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListNotificationDTLCompleted(this, new ListNotificationDTLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListNotificationDTLAsync(string Signature, string AppKey, string TransNo) {
            this.ListNotificationDTLAsync(Signature, AppKey, TransNo, null);
        }
        
        public void ListNotificationDTLAsync(string Signature, string AppKey, string TransNo, object userState) {
            if ((this.onBeginListNotificationDTLDelegate == null)) {
                this.onBeginListNotificationDTLDelegate = new BeginOperationDelegate(this.OnBeginListNotificationDTL);
            }
            if ((this.onEndListNotificationDTLDelegate == null)) {
                this.onEndListNotificationDTLDelegate = new EndOperationDelegate(this.OnEndListNotificationDTL);
            }
            if ((this.onListNotificationDTLCompletedDelegate == null)) {
                this.onListNotificationDTLCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListNotificationDTLCompleted);
            }
            base.InvokeAsync(this.onBeginListNotificationDTLDelegate, new object[] {
                        Signature,
                        AppKey,
                        TransNo}, this.onEndListNotificationDTLDelegate, this.onListNotificationDTLCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListAdjustment(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListAdjustment(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListAdjustment(System.IAsyncResult result) {
            return base.Channel.EndListAdjustment(result);
        }
        
        private System.IAsyncResult OnBeginListAdjustment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string BeginDate = ((string)(inValues[2]));
            string EndDate = ((string)(inValues[3]));
            string CompanyID = ((string)(inValues[4]));
            string LocID = ((string)(inValues[5]));
            return ((IExtractManager)(this)).BeginListAdjustment(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, callback, asyncState);
        }
        
        private object[] OnEndListAdjustment(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListAdjustment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListAdjustmentCompleted(object state) {
            if ((this.ListAdjustmentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListAdjustmentCompleted(this, new ListAdjustmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListAdjustmentAsync(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID) {
            this.ListAdjustmentAsync(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, null);
        }
        
        public void ListAdjustmentAsync(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, object userState) {
            if ((this.onBeginListAdjustmentDelegate == null)) {
                this.onBeginListAdjustmentDelegate = new BeginOperationDelegate(this.OnBeginListAdjustment);
            }
            if ((this.onEndListAdjustmentDelegate == null)) {
                this.onEndListAdjustmentDelegate = new EndOperationDelegate(this.OnEndListAdjustment);
            }
            if ((this.onListAdjustmentCompletedDelegate == null)) {
                this.onListAdjustmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListAdjustmentCompleted);
            }
            base.InvokeAsync(this.onBeginListAdjustmentDelegate, new object[] {
                        Signature,
                        AppKey,
                        BeginDate,
                        EndDate,
                        CompanyID,
                        LocID}, this.onEndListAdjustmentDelegate, this.onListAdjustmentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListInventory(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListInventory(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListInventory(System.IAsyncResult result) {
            return base.Channel.EndListInventory(result);
        }
        
        private System.IAsyncResult OnBeginListInventory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string BeginDate = ((string)(inValues[2]));
            string EndDate = ((string)(inValues[3]));
            string CompanyID = ((string)(inValues[4]));
            string LocID = ((string)(inValues[5]));
            return ((IExtractManager)(this)).BeginListInventory(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, callback, asyncState);
        }
        
        private object[] OnEndListInventory(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListInventory(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListInventoryCompleted(object state) {
            if ((this.ListInventoryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListInventoryCompleted(this, new ListInventoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListInventoryAsync(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID) {
            this.ListInventoryAsync(Signature, AppKey, BeginDate, EndDate, CompanyID, LocID, null);
        }
        
        public void ListInventoryAsync(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, object userState) {
            if ((this.onBeginListInventoryDelegate == null)) {
                this.onBeginListInventoryDelegate = new BeginOperationDelegate(this.OnBeginListInventory);
            }
            if ((this.onEndListInventoryDelegate == null)) {
                this.onEndListInventoryDelegate = new EndOperationDelegate(this.OnEndListInventory);
            }
            if ((this.onListInventoryCompletedDelegate == null)) {
                this.onListInventoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListInventoryCompleted);
            }
            base.InvokeAsync(this.onBeginListInventoryDelegate, new object[] {
                        Signature,
                        AppKey,
                        BeginDate,
                        EndDate,
                        CompanyID,
                        LocID}, this.onEndListInventoryDelegate, this.onListInventoryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListTransporter(string Signature, string AppKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListTransporter(Signature, AppKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListTransporter(System.IAsyncResult result) {
            return base.Channel.EndListTransporter(result);
        }
        
        private System.IAsyncResult OnBeginListTransporter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            return ((IExtractManager)(this)).BeginListTransporter(Signature, AppKey, callback, asyncState);
        }
        
        private object[] OnEndListTransporter(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListTransporter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListTransporterCompleted(object state) {
            if ((this.ListTransporterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListTransporterCompleted(this, new ListTransporterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListTransporterAsync(string Signature, string AppKey) {
            this.ListTransporterAsync(Signature, AppKey, null);
        }
        
        public void ListTransporterAsync(string Signature, string AppKey, object userState) {
            if ((this.onBeginListTransporterDelegate == null)) {
                this.onBeginListTransporterDelegate = new BeginOperationDelegate(this.OnBeginListTransporter);
            }
            if ((this.onEndListTransporterDelegate == null)) {
                this.onEndListTransporterDelegate = new EndOperationDelegate(this.OnEndListTransporter);
            }
            if ((this.onListTransporterCompletedDelegate == null)) {
                this.onListTransporterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListTransporterCompleted);
            }
            base.InvokeAsync(this.onBeginListTransporterDelegate, new object[] {
                        Signature,
                        AppKey}, this.onEndListTransporterDelegate, this.onListTransporterCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListReciever(string Signature, string AppKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListReciever(Signature, AppKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListReciever(System.IAsyncResult result) {
            return base.Channel.EndListReciever(result);
        }
        
        private System.IAsyncResult OnBeginListReciever(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            return ((IExtractManager)(this)).BeginListReciever(Signature, AppKey, callback, asyncState);
        }
        
        private object[] OnEndListReciever(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListReciever(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListRecieverCompleted(object state) {
            if ((this.ListRecieverCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListRecieverCompleted(this, new ListRecieverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListRecieverAsync(string Signature, string AppKey) {
            this.ListRecieverAsync(Signature, AppKey, null);
        }
        
        public void ListRecieverAsync(string Signature, string AppKey, object userState) {
            if ((this.onBeginListRecieverDelegate == null)) {
                this.onBeginListRecieverDelegate = new BeginOperationDelegate(this.OnBeginListReciever);
            }
            if ((this.onEndListRecieverDelegate == null)) {
                this.onEndListRecieverDelegate = new EndOperationDelegate(this.OnEndListReciever);
            }
            if ((this.onListRecieverCompletedDelegate == null)) {
                this.onListRecieverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListRecieverCompleted);
            }
            base.InvokeAsync(this.onBeginListRecieverDelegate, new object[] {
                        Signature,
                        AppKey}, this.onEndListRecieverDelegate, this.onListRecieverCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListSubmittedConsignHDR(string Signature, string AppKey, CompanyTypes CompType, string CompanyID, string LocID, string CN, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListSubmittedConsignHDR(Signature, AppKey, CompType, CompanyID, LocID, CN, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListSubmittedConsignHDR(System.IAsyncResult result) {
            return base.Channel.EndListSubmittedConsignHDR(result);
        }
        
        private System.IAsyncResult OnBeginListSubmittedConsignHDR(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            CompanyTypes CompType = ((CompanyTypes)(inValues[2]));
            string CompanyID = ((string)(inValues[3]));
            string LocID = ((string)(inValues[4]));
            string CN = ((string)(inValues[5]));
            return ((IExtractManager)(this)).BeginListSubmittedConsignHDR(Signature, AppKey, CompType, CompanyID, LocID, CN, callback, asyncState);
        }
        
        private object[] OnEndListSubmittedConsignHDR(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListSubmittedConsignHDR(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListSubmittedConsignHDRCompleted(object state) {
            if ((this.ListSubmittedConsignHDRCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListSubmittedConsignHDRCompleted(this, new ListSubmittedConsignHDRCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListSubmittedConsignHDRAsync(string Signature, string AppKey, CompanyTypes CompType, string CompanyID, string LocID, string CN) {
            this.ListSubmittedConsignHDRAsync(Signature, AppKey, CompType, CompanyID, LocID, CN, null);
        }
        
        public void ListSubmittedConsignHDRAsync(string Signature, string AppKey, CompanyTypes CompType, string CompanyID, string LocID, string CN, object userState) {
            if ((this.onBeginListSubmittedConsignHDRDelegate == null)) {
                this.onBeginListSubmittedConsignHDRDelegate = new BeginOperationDelegate(this.OnBeginListSubmittedConsignHDR);
            }
            if ((this.onEndListSubmittedConsignHDRDelegate == null)) {
                this.onEndListSubmittedConsignHDRDelegate = new EndOperationDelegate(this.OnEndListSubmittedConsignHDR);
            }
            if ((this.onListSubmittedConsignHDRCompletedDelegate == null)) {
                this.onListSubmittedConsignHDRCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListSubmittedConsignHDRCompleted);
            }
            base.InvokeAsync(this.onBeginListSubmittedConsignHDRDelegate, new object[] {
                        Signature,
                        AppKey,
                        CompType,
                        CompanyID,
                        LocID,
                        CN}, this.onEndListSubmittedConsignHDRDelegate, this.onListSubmittedConsignHDRCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListSubmittedConsignDTL(string Signature, string AppKey, string ContractNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListSubmittedConsignDTL(Signature, AppKey, ContractNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArrayOfXElement IExtractManager.EndListSubmittedConsignDTL(System.IAsyncResult result) {
            return base.Channel.EndListSubmittedConsignDTL(result);
        }
        
        private System.IAsyncResult OnBeginListSubmittedConsignDTL(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Signature = ((string)(inValues[0]));
            string AppKey = ((string)(inValues[1]));
            string ContractNo = ((string)(inValues[2]));
            return ((IExtractManager)(this)).BeginListSubmittedConsignDTL(Signature, AppKey, ContractNo, callback, asyncState);
        }
        
        private object[] OnEndListSubmittedConsignDTL(System.IAsyncResult result) {
            ArrayOfXElement retVal = ((IExtractManager)(this)).EndListSubmittedConsignDTL(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListSubmittedConsignDTLCompleted(object state) {
            if ((this.ListSubmittedConsignDTLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListSubmittedConsignDTLCompleted(this, new ListSubmittedConsignDTLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListSubmittedConsignDTLAsync(string Signature, string AppKey, string ContractNo) {
            this.ListSubmittedConsignDTLAsync(Signature, AppKey, ContractNo, null);
        }
        
        public void ListSubmittedConsignDTLAsync(string Signature, string AppKey, string ContractNo, object userState) {
            if ((this.onBeginListSubmittedConsignDTLDelegate == null)) {
                this.onBeginListSubmittedConsignDTLDelegate = new BeginOperationDelegate(this.OnBeginListSubmittedConsignDTL);
            }
            if ((this.onEndListSubmittedConsignDTLDelegate == null)) {
                this.onEndListSubmittedConsignDTLDelegate = new EndOperationDelegate(this.OnEndListSubmittedConsignDTL);
            }
            if ((this.onListSubmittedConsignDTLCompletedDelegate == null)) {
                this.onListSubmittedConsignDTLCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListSubmittedConsignDTLCompleted);
            }
            base.InvokeAsync(this.onBeginListSubmittedConsignDTLDelegate, new object[] {
                        Signature,
                        AppKey,
                        ContractNo}, this.onEndListSubmittedConsignDTLDelegate, this.onListSubmittedConsignDTLCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListLogin(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListLogin(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_UserProfile IExtractManager.EndListLogin(System.IAsyncResult result) {
            return base.Channel.EndListLogin(result);
        }
        
        private System.IAsyncResult OnBeginListLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginListLogin(ContUser, callback, asyncState);
        }
        
        private object[] OnEndListLogin(System.IAsyncResult result) {
            Container_UserProfile retVal = ((IExtractManager)(this)).EndListLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListLoginCompleted(object state) {
            if ((this.ListLoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListLoginCompleted(this, new ListLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListLoginAsync(Container ContUser) {
            this.ListLoginAsync(ContUser, null);
        }
        
        public void ListLoginAsync(Container ContUser, object userState) {
            if ((this.onBeginListLoginDelegate == null)) {
                this.onBeginListLoginDelegate = new BeginOperationDelegate(this.OnBeginListLogin);
            }
            if ((this.onEndListLoginDelegate == null)) {
                this.onEndListLoginDelegate = new EndOperationDelegate(this.OnEndListLogin);
            }
            if ((this.onListLoginCompletedDelegate == null)) {
                this.onListLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListLoginCompleted);
            }
            base.InvokeAsync(this.onBeginListLoginDelegate, new object[] {
                        ContUser}, this.onEndListLoginDelegate, this.onListLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginSetReqAuth(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetReqAuth(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IExtractManager.EndSetReqAuth(System.IAsyncResult result) {
            return base.Channel.EndSetReqAuth(result);
        }
        
        private System.IAsyncResult OnBeginSetReqAuth(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginSetReqAuth(ContUser, callback, asyncState);
        }
        
        private object[] OnEndSetReqAuth(System.IAsyncResult result) {
            string retVal = ((IExtractManager)(this)).EndSetReqAuth(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetReqAuthCompleted(object state) {
            if ((this.SetReqAuthCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetReqAuthCompleted(this, new SetReqAuthCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetReqAuthAsync(Container ContUser) {
            this.SetReqAuthAsync(ContUser, null);
        }
        
        public void SetReqAuthAsync(Container ContUser, object userState) {
            if ((this.onBeginSetReqAuthDelegate == null)) {
                this.onBeginSetReqAuthDelegate = new BeginOperationDelegate(this.OnBeginSetReqAuth);
            }
            if ((this.onEndSetReqAuthDelegate == null)) {
                this.onEndSetReqAuthDelegate = new EndOperationDelegate(this.OnEndSetReqAuth);
            }
            if ((this.onSetReqAuthCompletedDelegate == null)) {
                this.onSetReqAuthCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetReqAuthCompleted);
            }
            base.InvokeAsync(this.onBeginSetReqAuthDelegate, new object[] {
                        ContUser}, this.onEndSetReqAuthDelegate, this.onSetReqAuthCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetFacilityData(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFacilityData(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndGetFacilityData(System.IAsyncResult result) {
            return base.Channel.EndGetFacilityData(result);
        }
        
        private System.IAsyncResult OnBeginGetFacilityData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetFacilityData(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetFacilityData(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndGetFacilityData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFacilityDataCompleted(object state) {
            if ((this.GetFacilityDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFacilityDataCompleted(this, new GetFacilityDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFacilityDataAsync(Container ContUser) {
            this.GetFacilityDataAsync(ContUser, null);
        }
        
        public void GetFacilityDataAsync(Container ContUser, object userState) {
            if ((this.onBeginGetFacilityDataDelegate == null)) {
                this.onBeginGetFacilityDataDelegate = new BeginOperationDelegate(this.OnBeginGetFacilityData);
            }
            if ((this.onEndGetFacilityDataDelegate == null)) {
                this.onEndGetFacilityDataDelegate = new EndOperationDelegate(this.OnEndGetFacilityData);
            }
            if ((this.onGetFacilityDataCompletedDelegate == null)) {
                this.onGetFacilityDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFacilityDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetFacilityDataDelegate, new object[] {
                        ContUser}, this.onEndGetFacilityDataDelegate, this.onGetFacilityDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginSearchPremise(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchPremise(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndSearchPremise(System.IAsyncResult result) {
            return base.Channel.EndSearchPremise(result);
        }
        
        private System.IAsyncResult OnBeginSearchPremise(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginSearchPremise(ContUser, callback, asyncState);
        }
        
        private object[] OnEndSearchPremise(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndSearchPremise(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchPremiseCompleted(object state) {
            if ((this.SearchPremiseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchPremiseCompleted(this, new SearchPremiseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchPremiseAsync(Container ContUser) {
            this.SearchPremiseAsync(ContUser, null);
        }
        
        public void SearchPremiseAsync(Container ContUser, object userState) {
            if ((this.onBeginSearchPremiseDelegate == null)) {
                this.onBeginSearchPremiseDelegate = new BeginOperationDelegate(this.OnBeginSearchPremise);
            }
            if ((this.onEndSearchPremiseDelegate == null)) {
                this.onEndSearchPremiseDelegate = new EndOperationDelegate(this.OnEndSearchPremise);
            }
            if ((this.onSearchPremiseCompletedDelegate == null)) {
                this.onSearchPremiseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchPremiseCompleted);
            }
            base.InvokeAsync(this.onBeginSearchPremiseDelegate, new object[] {
                        ContUser}, this.onEndSearchPremiseDelegate, this.onSearchPremiseCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetNotification(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNotification(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndGetNotification(System.IAsyncResult result) {
            return base.Channel.EndGetNotification(result);
        }
        
        private System.IAsyncResult OnBeginGetNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetNotification(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetNotification(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndGetNotification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNotificationCompleted(object state) {
            if ((this.GetNotificationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetNotificationCompleted(this, new GetNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNotificationAsync(Container ContUser) {
            this.GetNotificationAsync(ContUser, null);
        }
        
        public void GetNotificationAsync(Container ContUser, object userState) {
            if ((this.onBeginGetNotificationDelegate == null)) {
                this.onBeginGetNotificationDelegate = new BeginOperationDelegate(this.OnBeginGetNotification);
            }
            if ((this.onEndGetNotificationDelegate == null)) {
                this.onEndGetNotificationDelegate = new EndOperationDelegate(this.OnEndGetNotification);
            }
            if ((this.onGetNotificationCompletedDelegate == null)) {
                this.onGetNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginGetNotificationDelegate, new object[] {
                        ContUser}, this.onEndGetNotificationDelegate, this.onGetNotificationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetState(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetState(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndGetState(System.IAsyncResult result) {
            return base.Channel.EndGetState(result);
        }
        
        private System.IAsyncResult OnBeginGetState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetState(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetState(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndGetState(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStateCompleted(object state) {
            if ((this.GetStateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStateCompleted(this, new GetStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStateAsync(Container ContUser) {
            this.GetStateAsync(ContUser, null);
        }
        
        public void GetStateAsync(Container ContUser, object userState) {
            if ((this.onBeginGetStateDelegate == null)) {
                this.onBeginGetStateDelegate = new BeginOperationDelegate(this.OnBeginGetState);
            }
            if ((this.onEndGetStateDelegate == null)) {
                this.onEndGetStateDelegate = new EndOperationDelegate(this.OnEndGetState);
            }
            if ((this.onGetStateCompletedDelegate == null)) {
                this.onGetStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStateCompleted);
            }
            base.InvokeAsync(this.onBeginGetStateDelegate, new object[] {
                        ContUser}, this.onEndGetStateDelegate, this.onGetStateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetCity(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCity(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndGetCity(System.IAsyncResult result) {
            return base.Channel.EndGetCity(result);
        }
        
        private System.IAsyncResult OnBeginGetCity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetCity(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetCity(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndGetCity(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCityCompleted(object state) {
            if ((this.GetCityCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCityCompleted(this, new GetCityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCityAsync(Container ContUser) {
            this.GetCityAsync(ContUser, null);
        }
        
        public void GetCityAsync(Container ContUser, object userState) {
            if ((this.onBeginGetCityDelegate == null)) {
                this.onBeginGetCityDelegate = new BeginOperationDelegate(this.OnBeginGetCity);
            }
            if ((this.onEndGetCityDelegate == null)) {
                this.onEndGetCityDelegate = new EndOperationDelegate(this.OnEndGetCity);
            }
            if ((this.onGetCityCompletedDelegate == null)) {
                this.onGetCityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCityCompleted);
            }
            base.InvokeAsync(this.onBeginGetCityDelegate, new object[] {
                        ContUser}, this.onEndGetCityDelegate, this.onGetCityCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetArea(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetArea(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndGetArea(System.IAsyncResult result) {
            return base.Channel.EndGetArea(result);
        }
        
        private System.IAsyncResult OnBeginGetArea(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetArea(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetArea(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndGetArea(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAreaCompleted(object state) {
            if ((this.GetAreaCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAreaCompleted(this, new GetAreaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAreaAsync(Container ContUser) {
            this.GetAreaAsync(ContUser, null);
        }
        
        public void GetAreaAsync(Container ContUser, object userState) {
            if ((this.onBeginGetAreaDelegate == null)) {
                this.onBeginGetAreaDelegate = new BeginOperationDelegate(this.OnBeginGetArea);
            }
            if ((this.onEndGetAreaDelegate == null)) {
                this.onEndGetAreaDelegate = new EndOperationDelegate(this.OnEndGetArea);
            }
            if ((this.onGetAreaCompletedDelegate == null)) {
                this.onGetAreaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAreaCompleted);
            }
            base.InvokeAsync(this.onBeginGetAreaDelegate, new object[] {
                        ContUser}, this.onEndGetAreaDelegate, this.onGetAreaCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetTypeOfLicense(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTypeOfLicense(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndGetTypeOfLicense(System.IAsyncResult result) {
            return base.Channel.EndGetTypeOfLicense(result);
        }
        
        private System.IAsyncResult OnBeginGetTypeOfLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetTypeOfLicense(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetTypeOfLicense(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndGetTypeOfLicense(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTypeOfLicenseCompleted(object state) {
            if ((this.GetTypeOfLicenseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTypeOfLicenseCompleted(this, new GetTypeOfLicenseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTypeOfLicenseAsync(Container ContUser) {
            this.GetTypeOfLicenseAsync(ContUser, null);
        }
        
        public void GetTypeOfLicenseAsync(Container ContUser, object userState) {
            if ((this.onBeginGetTypeOfLicenseDelegate == null)) {
                this.onBeginGetTypeOfLicenseDelegate = new BeginOperationDelegate(this.OnBeginGetTypeOfLicense);
            }
            if ((this.onEndGetTypeOfLicenseDelegate == null)) {
                this.onEndGetTypeOfLicenseDelegate = new EndOperationDelegate(this.OnEndGetTypeOfLicense);
            }
            if ((this.onGetTypeOfLicenseCompletedDelegate == null)) {
                this.onGetTypeOfLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTypeOfLicenseCompleted);
            }
            base.InvokeAsync(this.onBeginGetTypeOfLicenseDelegate, new object[] {
                        ContUser}, this.onEndGetTypeOfLicenseDelegate, this.onGetTypeOfLicenseCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetLicenseCategory(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLicenseCategory(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndGetLicenseCategory(System.IAsyncResult result) {
            return base.Channel.EndGetLicenseCategory(result);
        }
        
        private System.IAsyncResult OnBeginGetLicenseCategory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetLicenseCategory(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetLicenseCategory(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndGetLicenseCategory(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLicenseCategoryCompleted(object state) {
            if ((this.GetLicenseCategoryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLicenseCategoryCompleted(this, new GetLicenseCategoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLicenseCategoryAsync(Container ContUser) {
            this.GetLicenseCategoryAsync(ContUser, null);
        }
        
        public void GetLicenseCategoryAsync(Container ContUser, object userState) {
            if ((this.onBeginGetLicenseCategoryDelegate == null)) {
                this.onBeginGetLicenseCategoryDelegate = new BeginOperationDelegate(this.OnBeginGetLicenseCategory);
            }
            if ((this.onEndGetLicenseCategoryDelegate == null)) {
                this.onEndGetLicenseCategoryDelegate = new EndOperationDelegate(this.OnEndGetLicenseCategory);
            }
            if ((this.onGetLicenseCategoryCompletedDelegate == null)) {
                this.onGetLicenseCategoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLicenseCategoryCompleted);
            }
            base.InvokeAsync(this.onBeginGetLicenseCategoryDelegate, new object[] {
                        ContUser}, this.onEndGetLicenseCategoryDelegate, this.onGetLicenseCategoryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetWasteCode(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWasteCode(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndGetWasteCode(System.IAsyncResult result) {
            return base.Channel.EndGetWasteCode(result);
        }
        
        private System.IAsyncResult OnBeginGetWasteCode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetWasteCode(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetWasteCode(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndGetWasteCode(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWasteCodeCompleted(object state) {
            if ((this.GetWasteCodeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetWasteCodeCompleted(this, new GetWasteCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetWasteCodeAsync(Container ContUser) {
            this.GetWasteCodeAsync(ContUser, null);
        }
        
        public void GetWasteCodeAsync(Container ContUser, object userState) {
            if ((this.onBeginGetWasteCodeDelegate == null)) {
                this.onBeginGetWasteCodeDelegate = new BeginOperationDelegate(this.OnBeginGetWasteCode);
            }
            if ((this.onEndGetWasteCodeDelegate == null)) {
                this.onEndGetWasteCodeDelegate = new EndOperationDelegate(this.OnEndGetWasteCode);
            }
            if ((this.onGetWasteCodeCompletedDelegate == null)) {
                this.onGetWasteCodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWasteCodeCompleted);
            }
            base.InvokeAsync(this.onBeginGetWasteCodeDelegate, new object[] {
                        ContUser}, this.onEndGetWasteCodeDelegate, this.onGetWasteCodeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListInventoryCustom(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListInventoryCustom(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndListInventoryCustom(System.IAsyncResult result) {
            return base.Channel.EndListInventoryCustom(result);
        }
        
        private System.IAsyncResult OnBeginListInventoryCustom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginListInventoryCustom(ContUser, callback, asyncState);
        }
        
        private object[] OnEndListInventoryCustom(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndListInventoryCustom(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListInventoryCustomCompleted(object state) {
            if ((this.ListInventoryCustomCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListInventoryCustomCompleted(this, new ListInventoryCustomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListInventoryCustomAsync(Container ContUser) {
            this.ListInventoryCustomAsync(ContUser, null);
        }
        
        public void ListInventoryCustomAsync(Container ContUser, object userState) {
            if ((this.onBeginListInventoryCustomDelegate == null)) {
                this.onBeginListInventoryCustomDelegate = new BeginOperationDelegate(this.OnBeginListInventoryCustom);
            }
            if ((this.onEndListInventoryCustomDelegate == null)) {
                this.onEndListInventoryCustomDelegate = new EndOperationDelegate(this.OnEndListInventoryCustom);
            }
            if ((this.onListInventoryCustomCompletedDelegate == null)) {
                this.onListInventoryCustomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListInventoryCustomCompleted);
            }
            base.InvokeAsync(this.onBeginListInventoryCustomDelegate, new object[] {
                        ContUser}, this.onEndListInventoryCustomDelegate, this.onListInventoryCustomCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListSummaryCustom(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListSummaryCustom(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndListSummaryCustom(System.IAsyncResult result) {
            return base.Channel.EndListSummaryCustom(result);
        }
        
        private System.IAsyncResult OnBeginListSummaryCustom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginListSummaryCustom(ContUser, callback, asyncState);
        }
        
        private object[] OnEndListSummaryCustom(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndListSummaryCustom(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListSummaryCustomCompleted(object state) {
            if ((this.ListSummaryCustomCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListSummaryCustomCompleted(this, new ListSummaryCustomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListSummaryCustomAsync(Container ContUser) {
            this.ListSummaryCustomAsync(ContUser, null);
        }
        
        public void ListSummaryCustomAsync(Container ContUser, object userState) {
            if ((this.onBeginListSummaryCustomDelegate == null)) {
                this.onBeginListSummaryCustomDelegate = new BeginOperationDelegate(this.OnBeginListSummaryCustom);
            }
            if ((this.onEndListSummaryCustomDelegate == null)) {
                this.onEndListSummaryCustomDelegate = new EndOperationDelegate(this.OnEndListSummaryCustom);
            }
            if ((this.onListSummaryCustomCompletedDelegate == null)) {
                this.onListSummaryCustomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListSummaryCustomCompleted);
            }
            base.InvokeAsync(this.onBeginListSummaryCustomDelegate, new object[] {
                        ContUser}, this.onEndListSummaryCustomDelegate, this.onListSummaryCustomCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListConsignment(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListConsignment(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Container_Transaction[] IExtractManager.EndListConsignment(System.IAsyncResult result) {
            return base.Channel.EndListConsignment(result);
        }
        
        private System.IAsyncResult OnBeginListConsignment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginListConsignment(ContUser, callback, asyncState);
        }
        
        private object[] OnEndListConsignment(System.IAsyncResult result) {
            Container_Transaction[] retVal = ((IExtractManager)(this)).EndListConsignment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListConsignmentCompleted(object state) {
            if ((this.ListConsignmentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListConsignmentCompleted(this, new ListConsignmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListConsignmentAsync(Container ContUser) {
            this.ListConsignmentAsync(ContUser, null);
        }
        
        public void ListConsignmentAsync(Container ContUser, object userState) {
            if ((this.onBeginListConsignmentDelegate == null)) {
                this.onBeginListConsignmentDelegate = new BeginOperationDelegate(this.OnBeginListConsignment);
            }
            if ((this.onEndListConsignmentDelegate == null)) {
                this.onEndListConsignmentDelegate = new EndOperationDelegate(this.OnEndListConsignment);
            }
            if ((this.onListConsignmentCompletedDelegate == null)) {
                this.onListConsignmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListConsignmentCompleted);
            }
            base.InvokeAsync(this.onBeginListConsignmentDelegate, new object[] {
                        ContUser}, this.onEndListConsignmentDelegate, this.onListConsignmentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListGenerator(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListGenerator(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndListGenerator(System.IAsyncResult result) {
            return base.Channel.EndListGenerator(result);
        }
        
        private System.IAsyncResult OnBeginListGenerator(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginListGenerator(ContUser, callback, asyncState);
        }
        
        private object[] OnEndListGenerator(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndListGenerator(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListGeneratorCompleted(object state) {
            if ((this.ListGeneratorCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListGeneratorCompleted(this, new ListGeneratorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListGeneratorAsync(Container ContUser) {
            this.ListGeneratorAsync(ContUser, null);
        }
        
        public void ListGeneratorAsync(Container ContUser, object userState) {
            if ((this.onBeginListGeneratorDelegate == null)) {
                this.onBeginListGeneratorDelegate = new BeginOperationDelegate(this.OnBeginListGenerator);
            }
            if ((this.onEndListGeneratorDelegate == null)) {
                this.onEndListGeneratorDelegate = new EndOperationDelegate(this.OnEndListGenerator);
            }
            if ((this.onListGeneratorCompletedDelegate == null)) {
                this.onListGeneratorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListGeneratorCompleted);
            }
            base.InvokeAsync(this.onBeginListGeneratorDelegate, new object[] {
                        ContUser}, this.onEndListGeneratorDelegate, this.onListGeneratorCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginSetActivityLog_Mobile(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetActivityLog_Mobile(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IExtractManager.EndSetActivityLog_Mobile(System.IAsyncResult result) {
            return base.Channel.EndSetActivityLog_Mobile(result);
        }
        
        private System.IAsyncResult OnBeginSetActivityLog_Mobile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginSetActivityLog_Mobile(ContUser, callback, asyncState);
        }
        
        private object[] OnEndSetActivityLog_Mobile(System.IAsyncResult result) {
            string retVal = ((IExtractManager)(this)).EndSetActivityLog_Mobile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetActivityLog_MobileCompleted(object state) {
            if ((this.SetActivityLog_MobileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetActivityLog_MobileCompleted(this, new SetActivityLog_MobileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetActivityLog_MobileAsync(Container ContUser) {
            this.SetActivityLog_MobileAsync(ContUser, null);
        }
        
        public void SetActivityLog_MobileAsync(Container ContUser, object userState) {
            if ((this.onBeginSetActivityLog_MobileDelegate == null)) {
                this.onBeginSetActivityLog_MobileDelegate = new BeginOperationDelegate(this.OnBeginSetActivityLog_Mobile);
            }
            if ((this.onEndSetActivityLog_MobileDelegate == null)) {
                this.onEndSetActivityLog_MobileDelegate = new EndOperationDelegate(this.OnEndSetActivityLog_Mobile);
            }
            if ((this.onSetActivityLog_MobileCompletedDelegate == null)) {
                this.onSetActivityLog_MobileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetActivityLog_MobileCompleted);
            }
            base.InvokeAsync(this.onBeginSetActivityLog_MobileDelegate, new object[] {
                        ContUser}, this.onEndSetActivityLog_MobileDelegate, this.onSetActivityLog_MobileCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginupdatePassword(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginupdatePassword(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IExtractManager.EndupdatePassword(System.IAsyncResult result) {
            return base.Channel.EndupdatePassword(result);
        }
        
        private System.IAsyncResult OnBeginupdatePassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginupdatePassword(ContUser, callback, asyncState);
        }
        
        private object[] OnEndupdatePassword(System.IAsyncResult result) {
            string retVal = ((IExtractManager)(this)).EndupdatePassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnupdatePasswordCompleted(object state) {
            if ((this.updatePasswordCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.updatePasswordCompleted(this, new updatePasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void updatePasswordAsync(Container ContUser) {
            this.updatePasswordAsync(ContUser, null);
        }
        
        public void updatePasswordAsync(Container ContUser, object userState) {
            if ((this.onBeginupdatePasswordDelegate == null)) {
                this.onBeginupdatePasswordDelegate = new BeginOperationDelegate(this.OnBeginupdatePassword);
            }
            if ((this.onEndupdatePasswordDelegate == null)) {
                this.onEndupdatePasswordDelegate = new EndOperationDelegate(this.OnEndupdatePassword);
            }
            if ((this.onupdatePasswordCompletedDelegate == null)) {
                this.onupdatePasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnupdatePasswordCompleted);
            }
            base.InvokeAsync(this.onBeginupdatePasswordDelegate, new object[] {
                        ContUser}, this.onEndupdatePasswordDelegate, this.onupdatePasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetReceiver(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReceiver(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndGetReceiver(System.IAsyncResult result) {
            return base.Channel.EndGetReceiver(result);
        }
        
        private System.IAsyncResult OnBeginGetReceiver(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetReceiver(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetReceiver(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndGetReceiver(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReceiverCompleted(object state) {
            if ((this.GetReceiverCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetReceiverCompleted(this, new GetReceiverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReceiverAsync(Container ContUser) {
            this.GetReceiverAsync(ContUser, null);
        }
        
        public void GetReceiverAsync(Container ContUser, object userState) {
            if ((this.onBeginGetReceiverDelegate == null)) {
                this.onBeginGetReceiverDelegate = new BeginOperationDelegate(this.OnBeginGetReceiver);
            }
            if ((this.onEndGetReceiverDelegate == null)) {
                this.onEndGetReceiverDelegate = new EndOperationDelegate(this.OnEndGetReceiver);
            }
            if ((this.onGetReceiverCompletedDelegate == null)) {
                this.onGetReceiverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReceiverCompleted);
            }
            base.InvokeAsync(this.onBeginGetReceiverDelegate, new object[] {
                        ContUser}, this.onEndGetReceiverDelegate, this.onGetReceiverCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginListPremiseByBizregID(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListPremiseByBizregID(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndListPremiseByBizregID(System.IAsyncResult result) {
            return base.Channel.EndListPremiseByBizregID(result);
        }
        
        private System.IAsyncResult OnBeginListPremiseByBizregID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginListPremiseByBizregID(ContUser, callback, asyncState);
        }
        
        private object[] OnEndListPremiseByBizregID(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndListPremiseByBizregID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListPremiseByBizregIDCompleted(object state) {
            if ((this.ListPremiseByBizregIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListPremiseByBizregIDCompleted(this, new ListPremiseByBizregIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListPremiseByBizregIDAsync(Container ContUser) {
            this.ListPremiseByBizregIDAsync(ContUser, null);
        }
        
        public void ListPremiseByBizregIDAsync(Container ContUser, object userState) {
            if ((this.onBeginListPremiseByBizregIDDelegate == null)) {
                this.onBeginListPremiseByBizregIDDelegate = new BeginOperationDelegate(this.OnBeginListPremiseByBizregID);
            }
            if ((this.onEndListPremiseByBizregIDDelegate == null)) {
                this.onEndListPremiseByBizregIDDelegate = new EndOperationDelegate(this.OnEndListPremiseByBizregID);
            }
            if ((this.onListPremiseByBizregIDCompletedDelegate == null)) {
                this.onListPremiseByBizregIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListPremiseByBizregIDCompleted);
            }
            base.InvokeAsync(this.onBeginListPremiseByBizregIDDelegate, new object[] {
                        ContUser}, this.onEndListPremiseByBizregIDDelegate, this.onListPremiseByBizregIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginGetUpdateData(Container ContUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUpdateData(ContUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        container_company[] IExtractManager.EndGetUpdateData(System.IAsyncResult result) {
            return base.Channel.EndGetUpdateData(result);
        }
        
        private System.IAsyncResult OnBeginGetUpdateData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            return ((IExtractManager)(this)).BeginGetUpdateData(ContUser, callback, asyncState);
        }
        
        private object[] OnEndGetUpdateData(System.IAsyncResult result) {
            container_company[] retVal = ((IExtractManager)(this)).EndGetUpdateData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUpdateDataCompleted(object state) {
            if ((this.GetUpdateDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUpdateDataCompleted(this, new GetUpdateDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUpdateDataAsync(Container ContUser) {
            this.GetUpdateDataAsync(ContUser, null);
        }
        
        public void GetUpdateDataAsync(Container ContUser, object userState) {
            if ((this.onBeginGetUpdateDataDelegate == null)) {
                this.onBeginGetUpdateDataDelegate = new BeginOperationDelegate(this.OnBeginGetUpdateData);
            }
            if ((this.onEndGetUpdateDataDelegate == null)) {
                this.onEndGetUpdateDataDelegate = new EndOperationDelegate(this.OnEndGetUpdateData);
            }
            if ((this.onGetUpdateDataCompletedDelegate == null)) {
                this.onGetUpdateDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUpdateDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetUpdateDataDelegate, new object[] {
                        ContUser}, this.onEndGetUpdateDataDelegate, this.onGetUpdateDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IExtractManager.BeginSaveActivityLog(Container ContUser, Container[] listActivity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveActivityLog(ContUser, listActivity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IExtractManager.EndSaveActivityLog(System.IAsyncResult result) {
            return base.Channel.EndSaveActivityLog(result);
        }
        
        private System.IAsyncResult OnBeginSaveActivityLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Container ContUser = ((Container)(inValues[0]));
            Container[] listActivity = ((Container[])(inValues[1]));
            return ((IExtractManager)(this)).BeginSaveActivityLog(ContUser, listActivity, callback, asyncState);
        }
        
        private object[] OnEndSaveActivityLog(System.IAsyncResult result) {
            bool retVal = ((IExtractManager)(this)).EndSaveActivityLog(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveActivityLogCompleted(object state) {
            if ((this.SaveActivityLogCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveActivityLogCompleted(this, new SaveActivityLogCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveActivityLogAsync(Container ContUser, Container[] listActivity) {
            this.SaveActivityLogAsync(ContUser, listActivity, null);
        }
        
        public void SaveActivityLogAsync(Container ContUser, Container[] listActivity, object userState) {
            if ((this.onBeginSaveActivityLogDelegate == null)) {
                this.onBeginSaveActivityLogDelegate = new BeginOperationDelegate(this.OnBeginSaveActivityLog);
            }
            if ((this.onEndSaveActivityLogDelegate == null)) {
                this.onEndSaveActivityLogDelegate = new EndOperationDelegate(this.OnEndSaveActivityLog);
            }
            if ((this.onSaveActivityLogCompletedDelegate == null)) {
                this.onSaveActivityLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveActivityLogCompleted);
            }
            base.InvokeAsync(this.onBeginSaveActivityLogDelegate, new object[] {
                        ContUser,
                        listActivity}, this.onEndSaveActivityLogDelegate, this.onSaveActivityLogCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IExtractManager CreateChannel() {
            return new ExtractManagerClientChannel(this);
        }
        
        private class ExtractManagerClientChannel : ChannelBase<IExtractManager>, IExtractManager {
            
            public ExtractManagerClientChannel(System.ServiceModel.ClientBase<IExtractManager> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginListInventoryByID(string ID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ID;
                System.IAsyncResult _result = base.BeginInvoke("ListInventoryByID", _args, callback, asyncState);
                return _result;
            }
            
            public string EndListInventoryByID(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("ListInventoryByID", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListLicensedTransporter(string Signature, string AppKey, string BranchName, string ContractNo, string RegNo, string LocID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = BranchName;
                _args[3] = ContractNo;
                _args[4] = RegNo;
                _args[5] = LocID;
                System.IAsyncResult _result = base.BeginInvoke("ListLicensedTransporter", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListLicensedTransporter(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListLicensedTransporter", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListWasteCodeByLicense(string Signature, string AppKey, string LocID, string CompanyID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = LocID;
                _args[3] = CompanyID;
                System.IAsyncResult _result = base.BeginInvoke("ListWasteCodeByLicense", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListWasteCodeByLicense(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListWasteCodeByLicense", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListWasteCodeByWGNotification(string Signature, string AppKey, string LocID, string TransNo, string WasteCode, string WasteType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = LocID;
                _args[3] = TransNo;
                _args[4] = WasteCode;
                _args[5] = WasteType;
                System.IAsyncResult _result = base.BeginInvoke("ListWasteCodeByWGNotification", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListWasteCodeByWGNotification(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListWasteCodeByWGNotification", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListNotificationHDR(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = BeginDate;
                _args[3] = EndDate;
                _args[4] = CompanyID;
                _args[5] = LocID;
                System.IAsyncResult _result = base.BeginInvoke("ListNotificationHDR", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListNotificationHDR(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListNotificationHDR", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListNotificationDTL(string Signature, string AppKey, string TransNo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = TransNo;
                System.IAsyncResult _result = base.BeginInvoke("ListNotificationDTL", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListNotificationDTL(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListNotificationDTL", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListAdjustment(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = BeginDate;
                _args[3] = EndDate;
                _args[4] = CompanyID;
                _args[5] = LocID;
                System.IAsyncResult _result = base.BeginInvoke("ListAdjustment", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListAdjustment(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListAdjustment", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListInventory(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = BeginDate;
                _args[3] = EndDate;
                _args[4] = CompanyID;
                _args[5] = LocID;
                System.IAsyncResult _result = base.BeginInvoke("ListInventory", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListInventory(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListInventory", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListTransporter(string Signature, string AppKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = Signature;
                _args[1] = AppKey;
                System.IAsyncResult _result = base.BeginInvoke("ListTransporter", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListTransporter(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListTransporter", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListReciever(string Signature, string AppKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = Signature;
                _args[1] = AppKey;
                System.IAsyncResult _result = base.BeginInvoke("ListReciever", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListReciever(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListReciever", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListSubmittedConsignHDR(string Signature, string AppKey, CompanyTypes CompType, string CompanyID, string LocID, string CN, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = CompType;
                _args[3] = CompanyID;
                _args[4] = LocID;
                _args[5] = CN;
                System.IAsyncResult _result = base.BeginInvoke("ListSubmittedConsignHDR", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListSubmittedConsignHDR(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListSubmittedConsignHDR", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListSubmittedConsignDTL(string Signature, string AppKey, string ContractNo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = Signature;
                _args[1] = AppKey;
                _args[2] = ContractNo;
                System.IAsyncResult _result = base.BeginInvoke("ListSubmittedConsignDTL", _args, callback, asyncState);
                return _result;
            }
            
            public ArrayOfXElement EndListSubmittedConsignDTL(System.IAsyncResult result) {
                object[] _args = new object[0];
                ArrayOfXElement _result = ((ArrayOfXElement)(base.EndInvoke("ListSubmittedConsignDTL", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListLogin(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("ListLogin", _args, callback, asyncState);
                return _result;
            }
            
            public Container_UserProfile EndListLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_UserProfile _result = ((Container_UserProfile)(base.EndInvoke("ListLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetReqAuth(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("SetReqAuth", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSetReqAuth(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("SetReqAuth", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetFacilityData(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetFacilityData", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndGetFacilityData(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("GetFacilityData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchPremise(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("SearchPremise", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndSearchPremise(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("SearchPremise", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetNotification(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetNotification", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndGetNotification(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("GetNotification", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetState(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetState", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndGetState(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("GetState", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCity(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetCity", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndGetCity(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("GetCity", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetArea(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetArea", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndGetArea(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("GetArea", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTypeOfLicense(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetTypeOfLicense", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndGetTypeOfLicense(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("GetTypeOfLicense", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLicenseCategory(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetLicenseCategory", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndGetLicenseCategory(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("GetLicenseCategory", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWasteCode(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetWasteCode", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndGetWasteCode(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("GetWasteCode", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListInventoryCustom(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("ListInventoryCustom", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndListInventoryCustom(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("ListInventoryCustom", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListSummaryCustom(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("ListSummaryCustom", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndListSummaryCustom(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("ListSummaryCustom", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListConsignment(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("ListConsignment", _args, callback, asyncState);
                return _result;
            }
            
            public Container_Transaction[] EndListConsignment(System.IAsyncResult result) {
                object[] _args = new object[0];
                Container_Transaction[] _result = ((Container_Transaction[])(base.EndInvoke("ListConsignment", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListGenerator(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("ListGenerator", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndListGenerator(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("ListGenerator", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetActivityLog_Mobile(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("SetActivityLog_Mobile", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSetActivityLog_Mobile(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("SetActivityLog_Mobile", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginupdatePassword(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("updatePassword", _args, callback, asyncState);
                return _result;
            }
            
            public string EndupdatePassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("updatePassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetReceiver(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetReceiver", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndGetReceiver(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("GetReceiver", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListPremiseByBizregID(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("ListPremiseByBizregID", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndListPremiseByBizregID(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("ListPremiseByBizregID", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUpdateData(Container ContUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ContUser;
                System.IAsyncResult _result = base.BeginInvoke("GetUpdateData", _args, callback, asyncState);
                return _result;
            }
            
            public container_company[] EndGetUpdateData(System.IAsyncResult result) {
                object[] _args = new object[0];
                container_company[] _result = ((container_company[])(base.EndInvoke("GetUpdateData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveActivityLog(Container ContUser, Container[] listActivity, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = ContUser;
                _args[1] = listActivity;
                System.IAsyncResult _result = base.BeginInvoke("SaveActivityLog", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSaveActivityLog(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SaveActivityLog", _args, result)));
                return _result;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListInventoryByIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListInventoryByIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListLicensedTransporterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListLicensedTransporterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListWasteCodeByLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListWasteCodeByLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListWasteCodeByWGNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListWasteCodeByWGNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListNotificationHDRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListNotificationHDRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListNotificationDTLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListNotificationDTLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListAdjustmentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListAdjustmentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListInventoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListInventoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListTransporterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListTransporterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListRecieverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListRecieverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListSubmittedConsignHDRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListSubmittedConsignHDRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListSubmittedConsignDTLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListSubmittedConsignDTLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ArrayOfXElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArrayOfXElement)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_UserProfile Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_UserProfile)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetReqAuthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetReqAuthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetFacilityDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetFacilityDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchPremiseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchPremiseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAreaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAreaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTypeOfLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTypeOfLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLicenseCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLicenseCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetWasteCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetWasteCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListInventoryCustomCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListInventoryCustomCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListSummaryCustomCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListSummaryCustomCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListConsignmentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListConsignmentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Container_Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Container_Transaction[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListGeneratorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListGeneratorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetActivityLog_MobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetActivityLog_MobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class updatePasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal updatePasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetReceiverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetReceiverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListPremiseByBizregIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListPremiseByBizregIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUpdateDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetUpdateDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public container_company[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((container_company[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveActivityLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SaveActivityLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
