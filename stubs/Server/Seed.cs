// Server stand-in for the app's two SOAP services: the seed data it answers from (seed.json).
using System.Text.Json;

namespace Server;

/// <summary>The contents of seed.json: what the services know when they start.</summary>
public class Seed
{
    public List<State> States { get; set; }
    public List<CodeName> WasteCodes { get; set; }
    public List<CodeName> LicenceTypes { get; set; }
    public List<CodeName> LicenceCategories { get; set; }
    public List<Premise> Premises { get; set; }
    public List<InventoryType> InventoryTypes { get; set; }
    public List<Movement> Inventory { get; set; }
    public List<Consignment> Consignments { get; set; }
    public List<Notification> Notifications { get; set; }
    public List<User> Users { get; set; }

    public static Seed Load(string path)
    {
        return JsonSerializer.Deserialize<Seed>(File.ReadAllText(path));
    }

    public class CodeName
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class State : CodeName
    {
        public List<City> Cities { get; set; }
    }

    public class City : CodeName
    {
        public List<CodeName> Areas { get; set; }
    }

    public class Premise
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string StateCode { get; set; }
        public string CityCode { get; set; }
        public string AreaCode { get; set; }
        public string TelNo { get; set; }
        public string FaxNo { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public string PIC { get; set; }
        public string LocID { get; set; }
        public string Country { get; set; }
        public List<Licence> Licences { get; set; }
    }

    /// <summary>A licence of a premise: a facility, with what it may take and carry.</summary>
    public class Licence
    {
        public string LicenseNo { get; set; }
        /// <summary>Code of one of LicenceTypes.</summary>
        public string Type { get; set; }
        /// <summary>Code of one of LicenceCategories.</summary>
        public string Category { get; set; }
        public string ContCategory { get; set; }
        public string ContType { get; set; }
        public string ExpiredDate { get; set; }
        public List<string> WasteCodes { get; set; }
        public List<string> Vehicles { get; set; }
    }

    /// <summary>An inventory type as the app asks for it (TermID and TransType) and names it.</summary>
    public class InventoryType
    {
        public string TermID { get; set; }
        public string TransType { get; set; }
        public string Name { get; set; }
        /// <summary>+1 when the type adds to the stock, -1 when it takes from it.</summary>
        public int Sign { get; set; }
    }

    public class Movement
    {
        public string PremiseID { get; set; }
        public string WasteCode { get; set; }
        public string Date { get; set; }
        /// <summary>Name of one of InventoryTypes.</summary>
        public string Type { get; set; }
        public decimal Qty { get; set; }
    }

    /// <summary>A consignment note (its scanned code also names the generator, the waste and the receiver).</summary>
    public class Consignment
    {
        public string CNNo { get; set; }
        public string TransType { get; set; }
        public string SerialNo { get; set; }
        public string RefNo { get; set; }
        public string Date { get; set; }
        public string TotalQty { get; set; }
    }

    /// <summary>A waste notification of a premise, found by scanning a waste label (code "WASTECODE-WASTETYPE").</summary>
    public class Notification
    {
        public string PremiseID { get; set; }
        public string ReferenceNo { get; set; }
        public string Date { get; set; }
        public string WasteCode { get; set; }
        public string WasteType { get; set; }
        public string WasteComponent { get; set; }
        public string SourceOfWaste { get; set; }
        public string Qty { get; set; }
        public string PackageType { get; set; }
    }

    public class User
    {
        public string UserID { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; }
        public string StateCode { get; set; }
        public string AccessCode { get; set; }
        /// <summary>"-1" for a user whose access was withdrawn.</summary>
        public string Active { get; set; }
        /// <summary>Approval of the user on each device: VerifyStatus "1" approved, "0" waiting (with a VerifyKey).</summary>
        public Dictionary<string, Device> Devices { get; set; }
    }

    public class Device
    {
        public string VerifyStatus { get; set; }
        public string VerifyKey { get; set; }
    }
}
