/*
 * Declares the types that the two services exchange, as plain properties marked for the
 * DataContractSerializer. The Name and Namespace in each DataContract attribute decide the XML
 * element that is written and read, not the C# namespace or class name. Either side can therefore
 * rename a class freely, but must not change those strings. No member is given an Order, so each
 * type is written with its members in alphabetical order, whatever order they are declared in
 * here. A member missing from an incoming message is left null, or 0 for LogID.
 */
using System.Runtime.Serialization;

// The data contracts of the two SOAP services. The app and the server stand-in (stubs/Server)
// compile this same file, so both write and read the same names and namespaces on the wire.

namespace AppShared1.Droid
{
    /// <summary>The request of every ExtractManager operation that the app calls.</summary>
    [DataContract(Name = "Container", Namespace = "http://schemas.datacontract.org/2004/07/WCF_MFORCE")]
    public class Container
    {
        /// <summary>
        /// Each member's element name is its property name, so renaming a property here changes
        /// what is sent.
        /// </summary>
        [DataMember] public string Signature { get; set; }
        [DataMember] public string AppKey { get; set; }
        [DataMember] public string ID { get; set; }
        [DataMember] public string PassKey { get; set; }
        [DataMember] public string NewPassKey { get; set; }
        [DataMember] public string DeviceID { get; set; }
        [DataMember] public string DeviceType { get; set; }
        [DataMember] public string DeviceBrand { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public string PremiseID { get; set; }
        [DataMember] public string PremiseName { get; set; }
        [DataMember] public string StateCode { get; set; }
        [DataMember] public string CityCode { get; set; }
        [DataMember] public string AreaCode { get; set; }
        [DataMember] public string ItemCode { get; set; }
        [DataMember] public string ItemType { get; set; }
        [DataMember] public string TransType { get; set; }
        [DataMember] public string TermID { get; set; }
        /// <summary>
        /// Dates travel as text; nothing in these types checks or parses them.
        /// </summary>
        [DataMember] public string StartDate { get; set; }
        [DataMember] public string EndDate { get; set; }
        [DataMember] public string CNNo { get; set; }
        [DataMember] public string LicenseNo { get; set; }
        [DataMember] public string TypeOfLicense { get; set; }
        [DataMember] public string LicenseCategory { get; set; }
        [DataMember] public string VehicleNo { get; set; }
        [DataMember] public string ContType { get; set; }
        [DataMember] public string ContCategory { get; set; }
        [DataMember] public string Lat { get; set; }
        [DataMember] public string Lng { get; set; }
        [DataMember] public string ActivityLog { get; set; }
        [DataMember] public string LogDate { get; set; }
        [DataMember] public string DateTimeFormat { get; set; }
        /// <summary>Key of the row in the phone's activity-log table.</summary>
        [DataMember] public int LogID { get; set; }
    }

    /// <summary>Answer of the record-set operations that the app never calls.</summary>
    [DataContract(Name = "ArrayOfXElement", Namespace = "http://schemas.datacontract.org/2004/07/WCF_MFORCE")]
    public class ArrayOfXElement
    {
    }

    /// <summary>
    /// Written as the member name, not as a number, so renaming a member changes the wire while
    /// reordering the members does not.
    /// </summary>
    [DataContract(Name = "CompanyTypes", Namespace = "http://schemas.datacontract.org/2004/07/WCF_MFORCE")]
    public enum CompanyTypes
    {
        [EnumMember] Generator,
        [EnumMember] Transporter,
        [EnumMember] Receiver
    }
}

/// <summary>A premise (one row per licence), a consignment generator or a waste label notification.</summary>
[DataContract(Name = "container_company", Namespace = "http://schemas.datacontract.org/2004/07/WCF_MFORCE")]
public class container_company
{
    [DataMember] public string ID { get; set; }
    [DataMember] public string Name { get; set; }
    [DataMember] public string Address { get; set; }
    [DataMember] public string LicenseNo { get; set; }
    [DataMember] public string TypeOfLicense { get; set; }
    [DataMember] public string WasteGroup { get; set; }
    [DataMember] public string TelNo { get; set; }
    [DataMember] public string FaxNo { get; set; }
    /// <summary>
    /// Every member here is text, ExpiredDate, Dates and Qty included, so parsing them is left to
    /// the reader.
    /// </summary>
    [DataMember] public string ExpiredDate { get; set; }
    [DataMember] public string PostalCode { get; set; }
    [DataMember] public string State { get; set; }
    [DataMember] public string LocID { get; set; }
    [DataMember] public string Country { get; set; }
    [DataMember] public string PIC { get; set; }
    [DataMember] public string MobileNo { get; set; }
    [DataMember] public string Email { get; set; }
    [DataMember] public string Dates { get; set; }
    [DataMember] public string ReferenceNo { get; set; }
    [DataMember] public string WasteCode { get; set; }
    [DataMember] public string WasteType { get; set; }
    [DataMember] public string WasteName { get; set; }
    [DataMember] public string WasteComponent { get; set; }
    [DataMember] public string SourceOfWaste { get; set; }
    [DataMember] public string Qty { get; set; }
    [DataMember] public string PackageType { get; set; }
}

/// <summary>A row of a code list (state, city, area, licence type or category, waste code),
/// an inventory transaction or summary, or a consignment note.</summary>
[DataContract(Name = "Container_Transaction", Namespace = "http://schemas.datacontract.org/2004/07/WCF_MFORCE")]
public class Container_Transaction
{
    [DataMember] public string StateCode { get; set; }
    [DataMember] public string StateDesc { get; set; }
    [DataMember] public string CityCode { get; set; }
    [DataMember] public string CityDesc { get; set; }
    [DataMember] public string AreaCode { get; set; }
    [DataMember] public string AreaDesc { get; set; }
    [DataMember] public string ItemCode { get; set; }
    [DataMember] public string ItemName { get; set; }
    [DataMember] public string Code { get; set; }
    [DataMember] public string CodeDesc { get; set; }
    [DataMember] public string LicenseCode { get; set; }
    [DataMember] public string LicenseDesc { get; set; }
    [DataMember] public string CompanyName { get; set; }
    [DataMember] public string TransType { get; set; }
    [DataMember] public string TransDate { get; set; }
    /// <summary>
    /// Quantities and balances are text; InventorySearchDetail shows them as received, with no
    /// arithmetic.
    /// </summary>
    [DataMember] public string Qty { get; set; }
    [DataMember] public string OpeningQty { get; set; }
    [DataMember] public string ClosingQty { get; set; }
    [DataMember] public string TotBalance { get; set; }
    [DataMember] public string SerialNo { get; set; }
    [DataMember] public string RefNo { get; set; }
    [DataMember] public string Dates { get; set; }
    [DataMember] public string TotalQty { get; set; }
}

/// <summary>The profile of a user as ListLogin gives it for one device.</summary>
[DataContract(Name = "Container_UserProfile", Namespace = "http://schemas.datacontract.org/2004/07/WCF_MFORCE")]
public class Container_UserProfile
{
    [DataMember] public string UserID { get; set; }
    [DataMember] public string Nickname { get; set; }
    [DataMember] public string mActive { get; set; }
    [DataMember] public string VerifyStatus { get; set; }
    [DataMember] public string VerifyKey { get; set; }
    [DataMember] public string StateCode { get; set; }
    [DataMember] public string StateDesc { get; set; }
    [DataMember] public string AccessCode { get; set; }
    /// <summary>The password as the service keeps it (SHA-256, Base64), for the offline login.</summary>
    [DataMember] public string Password { get; set; }
}

namespace Account.Services.Logon_Service
{
    /// <summary>
    /// The logon types use the Account.Services contract namespace, unlike the WCF_MFORCE types
    /// above, so each set must keep its own namespace string to match its service.
    /// </summary>
    [DataContract(Name = "AccessCredentials", Namespace = "http://schemas.datacontract.org/2004/07/Account.Services")]
    public class AccessCredentials
    {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string Domain { get; set; }
    }

    [DataContract(Name = "LogonResponse", Namespace = "http://schemas.datacontract.org/2004/07/Account.Services")]
    public class LogonResponse
    {
        /// <summary>
        /// The answer carries only the signature; a message without it leaves Signature null.
        /// </summary>
        [DataMember] public string Signature { get; set; }
    }
}
