// Server stand-in for the app's two SOAP services: the service contracts (see below).
using System.ServiceModel;
using Account.Services.Logon_Service;
using AppShared1.Droid;

namespace Server;

// The server's side of the app's contracts (src/Services/WCF/AccessManager.cs and
// src/AppShared1/Droid/IExtractManager.cs): same names and namespace, so the same SOAP actions,
// written synchronously, and only the operations that the app calls.

[ServiceContract(Name = "IAccessManager", Namespace = "http://tempuri.org/")]
public interface IAccessManager
{
    [OperationContract] LogonResponse Logon(AccessCredentials credentials);
    [OperationContract] string Logout(string signature);
}

[ServiceContract(Name = "IExtractManager", Namespace = "http://tempuri.org/")]
public interface IExtractManager
{
    [OperationContract] Container_UserProfile ListLogin(Container ContUser);
    [OperationContract] string SetReqAuth(Container ContUser);
    [OperationContract] string updatePassword(Container ContUser);
    [OperationContract] string SetActivityLog_Mobile(Container ContUser);
    [OperationContract] bool SaveActivityLog(Container ContUser, Container[] listActivity);
    [OperationContract] container_company[] SearchPremise(Container ContUser);
    [OperationContract] container_company[] ListPremiseByBizregID(Container ContUser);
    [OperationContract] container_company[] GetReceiver(Container ContUser);
    [OperationContract] container_company[] ListGenerator(Container ContUser);
    [OperationContract] container_company[] GetFacilityData(Container ContUser);
    [OperationContract] container_company[] GetUpdateData(Container ContUser);
    [OperationContract] container_company[] GetNotification(Container ContUser);
    [OperationContract] Container_Transaction[] GetState(Container ContUser);
    [OperationContract] Container_Transaction[] GetCity(Container ContUser);
    [OperationContract] Container_Transaction[] GetArea(Container ContUser);
    [OperationContract] Container_Transaction[] GetTypeOfLicense(Container ContUser);
    [OperationContract] Container_Transaction[] GetLicenseCategory(Container ContUser);
    [OperationContract] Container_Transaction[] GetWasteCode(Container ContUser);
    [OperationContract] Container_Transaction[] ListInventoryCustom(Container ContUser);
    [OperationContract] Container_Transaction[] ListSummaryCustom(Container ContUser);
    [OperationContract] Container_Transaction[] ListConsignment(Container ContUser);
}
