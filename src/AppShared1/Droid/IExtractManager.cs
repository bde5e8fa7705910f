/*
 * Declares the client side of a WCF service contract in the asynchronous Begin/End form. Each
 * operation pairs a Begin method with an End method. Begin takes the operation's arguments plus an
 * AsyncCallback and a state object and returns an IAsyncResult. End takes that IAsyncResult and
 * returns the reply. A caller must finish each call with the End method of the same operation.
 * Most of the earlier operations take the signature and app key as plain strings and reply with
 * ArrayOfXElement. From ListLogin on, the input is a Container, and the reply is a typed
 * container, an array of them, a string or a bool.
 */
using System;
using System.ServiceModel;

namespace AppShared1.Droid
{
    /// <summary>The contract of WCF_MFORCE/ExtractManager.svc as the generated proxy
    /// (ExtractManagerClient, Reference.cs) calls it: one Begin/End pair per operation.</summary>
    [ServiceContract(Name = "IExtractManager", Namespace = "http://tempuri.org/")]
    public interface IExtractManager
    {
        /// <summary>
        /// AsyncPattern = true makes WCF treat this Begin/End pair as one operation, named after
        /// the text that follows Begin (here ListInventoryByID). The message action is built from
        /// the contract namespace, the contract name and that operation name.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListInventoryByID(string ID, AsyncCallback callback, object asyncState);
        /// <summary>
        /// Returns the reply as a string. Calling it before the call has completed blocks until it
        /// does.
        /// </summary>
        string EndListInventoryByID(IAsyncResult result);

        /// <summary>
        /// Parameter names become the element names in the request message, so Signature, AppKey
        /// and the other parameters must keep the names the service expects.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListLicensedTransporter(string Signature, string AppKey, string BranchName, string ContractNo, string RegNo, string LocID, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListLicensedTransporter(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListWasteCodeByLicense(string Signature, string AppKey, string LocID, string CompanyID, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListWasteCodeByLicense(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListWasteCodeByWGNotification(string Signature, string AppKey, string LocID, string TransNo, string WasteCode, string WasteType, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListWasteCodeByWGNotification(IAsyncResult result);

        /// <summary>
        /// BeginDate and EndDate travel as strings, so their format is whatever the caller builds.
        /// ListAdjustment and ListInventory take the same arguments and differ only in the
        /// operation name.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListNotificationHDR(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListNotificationHDR(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListNotificationDTL(string Signature, string AppKey, string TransNo, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListNotificationDTL(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListAdjustment(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListAdjustment(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListInventory(string Signature, string AppKey, string BeginDate, string EndDate, string CompanyID, string LocID, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListInventory(IAsyncResult result);

        /// <summary>
        /// Takes only the signature and app key, like ListReciever.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListTransporter(string Signature, string AppKey, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListTransporter(IAsyncResult result);

        /// <summary>
        /// The operation name on the wire comes from this method name as spelled, so it must stay
        /// as it is to match the service.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListReciever(string Signature, string AppKey, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListReciever(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListSubmittedConsignHDR(string Signature, string AppKey, CompanyTypes CompType, string CompanyID, string LocID, string CN, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListSubmittedConsignHDR(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListSubmittedConsignDTL(string Signature, string AppKey, string ContractNo, AsyncCallback callback, object asyncState);
        ArrayOfXElement EndListSubmittedConsignDTL(IAsyncResult result);

        /// <summary>
        /// Container_UserProfile is the type that Database.InsertUserLogin stores for offline
        /// login. Its Password is the hash that Database.Hash describes.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListLogin(Container ContUser, AsyncCallback callback, object asyncState);
        Container_UserProfile EndListLogin(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSetReqAuth(Container ContUser, AsyncCallback callback, object asyncState);
        string EndSetReqAuth(IAsyncResult result);

        /// <summary>
        /// The reply is a container_company array, the type that Database.DeleteFromLocalDB takes
        /// to clear rows by their ID before new rows are inserted.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetFacilityData(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndGetFacilityData(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSearchPremise(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndSearchPremise(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetNotification(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndGetNotification(IAsyncResult result);

        /// <summary>
        /// The state, city, area, licence type, licence category and waste code lists all come back
        /// as Container_Transaction arrays, each requested with a Container.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetState(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndGetState(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetCity(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndGetCity(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetArea(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndGetArea(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetTypeOfLicense(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndGetTypeOfLicense(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetLicenseCategory(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndGetLicenseCategory(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetWasteCode(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndGetWasteCode(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListInventoryCustom(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndListInventoryCustom(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListSummaryCustom(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndListSummaryCustom(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListConsignment(Container ContUser, AsyncCallback callback, object asyncState);
        Container_Transaction[] EndListConsignment(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListGenerator(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndListGenerator(IAsyncResult result);

        /// <summary>
        /// Replies with a string, whereas SaveActivityLog takes a list of entries and replies with
        /// a bool.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSetActivityLog_Mobile(Container ContUser, AsyncCallback callback, object asyncState);
        string EndSetActivityLog_Mobile(IAsyncResult result);

        /// <summary>
        /// The lowercase u carries into the operation name, updatePassword, because WCF takes the
        /// text after Begin.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginupdatePassword(Container ContUser, AsyncCallback callback, object asyncState);
        string EndupdatePassword(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetReceiver(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndGetReceiver(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginListPremiseByBizregID(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndListPremiseByBizregID(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetUpdateData(Container ContUser, AsyncCallback callback, object asyncState);
        container_company[] EndGetUpdateData(IAsyncResult result);

        /// <summary>
        /// This is the only Container-based operation with a second argument: an array of Container
        /// entries sent alongside the user container.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSaveActivityLog(Container ContUser, Container[] listActivity, AsyncCallback callback, object asyncState);
        bool EndSaveActivityLog(IAsyncResult result);
    }
}
