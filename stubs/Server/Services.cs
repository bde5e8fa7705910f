// Server stand-in for the app's two SOAP services: AccessManager and ExtractManager, answering
// from the seed and the request, and keeping what the app changes in a state file across runs.
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Account.Services.Logon_Service;
using AppShared1.Droid;

namespace Server;

/// <summary>What both services share: the seed, which the app's changes (passwords, device
/// approvals) alter, and the signatures that Logon gave; the changes and the signatures are kept
/// in the state file, loaded over the seed at the start and written at each change.</summary>
public class Store
{
    private readonly string statePath;
    private readonly State state;

    public Store(Seed seed, string statePath)
    {
        Seed = seed;
        this.statePath = statePath;
        state = File.Exists(statePath) ? JsonSerializer.Deserialize<State>(File.ReadAllText(statePath)) : new State();
        foreach (var (userId, password) in state.Passwords)
            FindUser(userId).Password = password;
        foreach (var (userId, devices) in state.Devices)
            foreach (var (deviceId, device) in devices)
                FindUser(userId).Devices[deviceId] = device;
    }

    /// <summary>The contents of the state file.</summary>
    public class State
    {
        public ConcurrentDictionary<string, string> Signatures { get; set; } = new();
        public Dictionary<string, string> Passwords { get; set; } = new();
        public Dictionary<string, Dictionary<string, Seed.Device>> Devices { get; set; } = new();
    }

    public Seed Seed { get; }

    /// <summary>Signature -> user ID.</summary>
    public ConcurrentDictionary<string, string> Signatures => state.Signatures;

    /// <summary>Held while a user's password or devices are read or changed.</summary>
    public object UserLock { get; } = new object();

    public Seed.User FindUser(string userId)
    {
        return Seed.Users.FirstOrDefault(u => string.Equals(u.UserID, userId, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Sets a user's password; the caller holds UserLock.</summary>
    public void SetPassword(Seed.User user, string password)
    {
        user.Password = state.Passwords[user.UserID] = password;
        Save();
    }

    /// <summary>Sets a user's device; the caller holds UserLock.</summary>
    public void SetDevice(Seed.User user, string deviceId, Seed.Device device)
    {
        user.Devices[deviceId] = device;
        state.Devices.TryAdd(user.UserID, new Dictionary<string, Seed.Device>());
        state.Devices[user.UserID][deviceId] = device;
        Save();
    }

    /// <summary>Writes the state file; called after each change.</summary>
    public void Save()
    {
        lock (UserLock)
            File.WriteAllText(statePath, JsonSerializer.Serialize(state));
    }

    public void Verify(string signature)
    {
        if (signature == null || !Signatures.ContainsKey(signature))
            throw new FaultException("Invalid signature: log on first.");
    }
}

/// <summary>SQL-like matching of the values that the app sends.</summary>
public static class Match
{
    /// <summary>LIKE: '%' any run of characters, '_' one character, case ignored; no pattern matches all.</summary>
    public static bool Like(string value, string pattern)
    {
        if (string.IsNullOrEmpty(pattern))
            return true;
        string regex = "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
        return Regex.IsMatch(value ?? "", regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
    }

    /// <summary>IN ('…'): the app sends a list as the inside of the quotes, e.g. SW204','SW105; no list matches all.</summary>
    public static bool In(string value, string list)
    {
        if (string.IsNullOrEmpty(list))
            return true;
        return list.Split("','").Any(item => string.Equals(item.Trim('\'', ' '), value, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>A day as the app writes it, or null when there is none.</summary>
    public static DateTime? Day(string text)
    {
        return DateTime.TryParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime day)
            ? day.Date : null;
    }
}

public class AccessManager : IAccessManager
{
    private readonly Store store;

    public AccessManager(Store store)
    {
        this.store = store;
    }

    public LogonResponse Logon(AccessCredentials credentials)
    {
        lock (store.UserLock)
        {
            Seed.User user = store.FindUser(credentials?.UserName);
            if (user == null || user.Password != credentials.Password)
                return new LogonResponse { Signature = "" };

            string signature = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            store.Signatures[signature] = user.UserID;
            store.Save();
            return new LogonResponse { Signature = signature };
        }
    }

    public string Logout(string signature)
    {
        if (signature == null || !store.Signatures.TryRemove(signature, out _))
            throw new FaultException("Invalid signature: log on first.");
        store.Save();
        return "You have been logged out.";
    }
}

public class ExtractManager : IExtractManager
{
    private readonly Store store;

    public ExtractManager(Store store)
    {
        this.store = store;
    }

    private Seed Seed => store.Seed;

    #region Users

    public Container_UserProfile ListLogin(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        lock (store.UserLock)
        {
            Seed.User user = store.FindUser(ContUser.ID);
            if (user == null || user.Password != ContUser.PassKey)
                return null;

            Seed.Device device = user.Devices.GetValueOrDefault(ContUser.DeviceID ?? "") ?? new Seed.Device { VerifyStatus = "", VerifyKey = "" };
            return new Container_UserProfile
            {
                UserID = user.UserID,
                Nickname = user.Nickname,
                mActive = user.Active,
                VerifyStatus = device.VerifyStatus,
                VerifyKey = device.VerifyKey,
                StateCode = user.StateCode,
                StateDesc = StateName(user.StateCode),
                AccessCode = user.AccessCode,
                Password = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(user.Password)))
            };
        }
    }

    /// <summary>An access request for a device; the app sends it without a signature, before approval.</summary>
    public string SetReqAuth(Container ContUser)
    {
        lock (store.UserLock)
        {
            Seed.User user = store.FindUser(ContUser.ID);
            if (user == null || string.IsNullOrEmpty(ContUser.DeviceID))
                return "User or device unknown.";

            string key = Convert.ToHexString(RandomNumberGenerator.GetBytes(3));
            store.SetDevice(user, ContUser.DeviceID, new Seed.Device { VerifyStatus = "0", VerifyKey = key });
            Console.WriteLine($"access-request\t{user.UserID}\t{ContUser.DeviceID}\t{ContUser.DeviceType}\t{ContUser.DeviceBrand}\t{ContUser.Remark}");
            return "Success";
        }
    }

    public string updatePassword(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        lock (store.UserLock)
        {
            Seed.User user = store.FindUser(ContUser.ID);
            if (user == null || user.Password != ContUser.PassKey)
                return "Old password is incorrect.";
            if (string.IsNullOrEmpty(ContUser.NewPassKey))
                return "New password is empty.";

            store.SetPassword(user, ContUser.NewPassKey);
            return "Password Successfully Updated";
        }
    }

    public string SetActivityLog_Mobile(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        WriteActivityLog(ContUser);
        return "Success";
    }

    public bool SaveActivityLog(Container ContUser, Container[] listActivity)
    {
        store.Verify(ContUser.Signature);
        foreach (Container log in (listActivity ?? []).Where(l => l != null))
            WriteActivityLog(log);
        return true;
    }

    /// <summary>The server keeps an activity log by writing it as one line to its standard output.</summary>
    private static void WriteActivityLog(Container log)
    {
        Console.WriteLine($"activity-log\t{log.ID}\t{log.DeviceID}\t{log.Lat}\t{log.Lng}\t{log.LogDate}\t{log.ActivityLog}");
    }

    #endregion

    #region Premises and facilities

    public container_company[] SearchPremise(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.Premises
            .Where(p => Match.Like(p.ID, ContUser.PremiseID) && Match.Like(p.Name, ContUser.PremiseName) && Match.In(p.StateCode, ContUser.StateCode))
            .SelectMany(Rows).ToArray();
    }

    public container_company[] ListPremiseByBizregID(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.Premises
            .Where(p => Match.Like(p.ID, ContUser.PremiseID) && Match.Like(p.Name, ContUser.PremiseName))
            .SelectMany(Rows).ToArray();
    }

    public container_company[] GetReceiver(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.Premises.Where(p => Match.Like(p.ID, ContUser.PremiseID)).SelectMany(Rows).ToArray();
    }

    public container_company[] ListGenerator(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.Premises.Where(p => Match.Like(p.Name, ContUser.PremiseName)).SelectMany(Rows).ToArray();
    }

    public container_company[] GetFacilityData(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        Container c = ContUser;
        return (from p in Seed.Premises
                where Match.Like(p.ID, c.PremiseID) && Match.Like(p.Name, c.PremiseName)
                   && Match.In(p.StateCode, c.StateCode) && Match.In(p.CityCode, c.CityCode) && Match.In(p.AreaCode, c.AreaCode)
                from l in p.Licences
                where Match.Like(l.LicenseNo, c.LicenseNo) && Match.In(l.Type, c.TypeOfLicense) && Match.In(l.Category, c.LicenseCategory)
                   && (string.IsNullOrEmpty(c.VehicleNo) || l.Vehicles.Any(v => Match.Like(v, c.VehicleNo)))
                   && (string.IsNullOrEmpty(c.ItemCode) || l.WasteCodes.Any(w => Match.In(w, c.ItemCode)))
                   && Match.In(l.ContCategory, c.ContCategory) && Match.In(l.ContType, c.ContType)
                select Row(p, l)).ToArray();
    }

    /// <summary>The premises of the state, a row per licence; the day that the app sends (LogDate) doesn't narrow them.</summary>
    public container_company[] GetUpdateData(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.Premises.Where(p => Match.In(p.StateCode, ContUser.StateCode)).SelectMany(Rows).ToArray();
    }

    public container_company[] GetNotification(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return (from n in Seed.Notifications
                join p in Seed.Premises on n.PremiseID equals p.ID
                where Match.In(p.ID, ContUser.PremiseID) && Match.Like(p.Name, ContUser.PremiseName)
                   && Match.In(n.WasteCode, ContUser.ItemCode) && Match.In(n.WasteType, ContUser.ItemType)
                select new container_company
                {
                    ID = p.ID,
                    Name = p.Name,
                    LocID = p.LocID,
                    ReferenceNo = n.ReferenceNo,
                    Dates = n.Date,
                    WasteCode = n.WasteCode,
                    WasteType = n.WasteType,
                    WasteName = WasteName(n.WasteCode),
                    WasteComponent = n.WasteComponent,
                    SourceOfWaste = n.SourceOfWaste,
                    Qty = n.Qty,
                    PackageType = n.PackageType
                }).ToArray();
    }

    /// <summary>A premise as rows, one per licence (one row with empty licence fields when it has none).</summary>
    private IEnumerable<container_company> Rows(Seed.Premise p)
    {
        return p.Licences.Count == 0 ? [Row(p, null)] : p.Licences.Select(l => Row(p, l));
    }

    private container_company Row(Seed.Premise p, Seed.Licence l)
    {
        return new container_company
        {
            ID = p.ID,
            Name = p.Name,
            Address = p.Address,
            PostalCode = p.PostalCode,
            State = StateName(p.StateCode),
            Country = p.Country,
            TelNo = p.TelNo,
            FaxNo = p.FaxNo,
            MobileNo = p.MobileNo,
            Email = p.Email,
            PIC = p.PIC,
            LocID = p.LocID,
            LicenseNo = l?.LicenseNo ?? "",
            TypeOfLicense = l == null ? "" : Seed.LicenceTypes.First(t => t.Code == l.Type).Name,
            WasteGroup = l == null ? "" : string.Join(", ", l.WasteCodes),
            ExpiredDate = l?.ExpiredDate ?? ""
        };
    }

    #endregion

    #region Code lists

    public Container_Transaction[] GetState(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.States.Select(s => new Container_Transaction { StateCode = s.Code, StateDesc = s.Name }).ToArray();
    }

    public Container_Transaction[] GetCity(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return (from s in Seed.States
                where Match.In(s.Code, ContUser.StateCode)
                from c in s.Cities
                select new Container_Transaction { StateCode = s.Code, StateDesc = s.Name, CityCode = c.Code, CityDesc = c.Name }).ToArray();
    }

    public Container_Transaction[] GetArea(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return (from s in Seed.States
                where Match.In(s.Code, ContUser.StateCode)
                from c in s.Cities
                where Match.In(c.Code, ContUser.CityCode)
                from a in c.Areas
                select new Container_Transaction
                {
                    StateCode = s.Code, StateDesc = s.Name, CityCode = c.Code, CityDesc = c.Name, AreaCode = a.Code, AreaDesc = a.Name
                }).ToArray();
    }

    public Container_Transaction[] GetTypeOfLicense(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.LicenceTypes.Select(t => new Container_Transaction { Code = t.Code, CodeDesc = t.Name }).ToArray();
    }

    public Container_Transaction[] GetLicenseCategory(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.LicenceCategories.Select(t => new Container_Transaction { LicenseCode = t.Code, LicenseDesc = t.Name }).ToArray();
    }

    public Container_Transaction[] GetWasteCode(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.WasteCodes.Select(w => new Container_Transaction { ItemCode = w.Code, ItemName = w.Name }).ToArray();
    }

    private string StateName(string code)
    {
        return Seed.States.FirstOrDefault(s => s.Code == code)?.Name ?? "";
    }

    private string WasteName(string code)
    {
        return Seed.WasteCodes.FirstOrDefault(w => w.Code == code)?.Name ?? "";
    }

    #endregion

    #region Inventory and consignments

    /// <summary>One inventory movement with the stock of its waste at the premise before and after it.</summary>
    private record Entry(Seed.Premise Premise, Seed.Movement Movement, Seed.InventoryType Type, DateTime Day, decimal Before, decimal After);

    /// <summary>The movements in date order, each with its running stock per premise and waste code.</summary>
    private List<Entry> Ledger()
    {
        var stock = new Dictionary<(string, string), decimal>();
        var entries = new List<Entry>();
        foreach (Seed.Movement m in Seed.Inventory.OrderBy(m => Match.Day(m.Date)))
        {
            Seed.InventoryType type = Seed.InventoryTypes.First(t => t.Name == m.Type);
            decimal before = stock.GetValueOrDefault((m.PremiseID, m.WasteCode));
            decimal after = before + type.Sign * m.Qty;
            stock[(m.PremiseID, m.WasteCode)] = after;
            entries.Add(new Entry(Seed.Premises.First(p => p.ID == m.PremiseID), m, type, Match.Day(m.Date).Value, before, after));
        }
        return entries;
    }

    /// <summary>The stock of a premise's waste at the end of a day (or today when there is no day).</summary>
    private static decimal StockAt(List<Entry> ledger, string premiseId, string wasteCode, DateTime? day)
    {
        return ledger.LastOrDefault(e => e.Premise.ID == premiseId && e.Movement.WasteCode == wasteCode && (day == null || e.Day <= day))?.After ?? 0m;
    }

    private static string Quantity(decimal qty)
    {
        return qty.ToString("0.00", CultureInfo.InvariantCulture);
    }

    /// <summary>The movements of a premise between StartDate and EndDate, by waste code (ItemCode) and type (TermID, TransType).</summary>
    public Container_Transaction[] ListInventoryCustom(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        DateTime? start = Match.Day(ContUser.StartDate), end = Match.Day(ContUser.EndDate);
        List<Entry> ledger = Ledger();
        return ledger
            .Where(e => Match.In(e.Premise.ID, ContUser.PremiseID) && Match.In(e.Movement.WasteCode, ContUser.ItemCode)
                     && Match.In(e.Type.TermID, ContUser.TermID) && Match.In(e.Type.TransType, ContUser.TransType)
                     && (start == null || e.Day >= start) && (end == null || e.Day <= end))
            .Select(e => new Container_Transaction
            {
                CompanyName = e.Premise.Name,
                ItemCode = e.Movement.WasteCode,
                ItemName = WasteName(e.Movement.WasteCode),
                TransDate = e.Movement.Date,
                TransType = e.Type.Name,
                Qty = Quantity(e.Movement.Qty),
                OpeningQty = Quantity(e.Before),
                ClosingQty = Quantity(e.After),
                TotBalance = Quantity(StockAt(ledger, e.Premise.ID, e.Movement.WasteCode, end))
            }).ToArray();
    }

    /// <summary>Per waste code of a premise: stock at the start, net movement in the period, stock at the end and stock today.</summary>
    public Container_Transaction[] ListSummaryCustom(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        DateTime? start = Match.Day(ContUser.StartDate), end = Match.Day(ContUser.EndDate);
        List<Entry> ledger = Ledger();
        return ledger
            .Where(e => Match.In(e.Premise.ID, ContUser.PremiseID) && Match.In(e.Movement.WasteCode, ContUser.ItemCode))
            .GroupBy(e => (e.Premise, e.Movement.WasteCode))
            .Select(g =>
            {
                decimal opening = start == null ? 0m : StockAt(ledger, g.Key.Premise.ID, g.Key.WasteCode, start.Value.AddDays(-1));
                decimal closing = StockAt(ledger, g.Key.Premise.ID, g.Key.WasteCode, end);
                return new Container_Transaction
                {
                    CompanyName = g.Key.Premise.Name,
                    ItemCode = g.Key.WasteCode,
                    ItemName = WasteName(g.Key.WasteCode),
                    TransType = "Summary",
                    OpeningQty = Quantity(opening),
                    Qty = Quantity(closing - opening),
                    ClosingQty = Quantity(closing),
                    TotBalance = Quantity(StockAt(ledger, g.Key.Premise.ID, g.Key.WasteCode, null))
                };
            }).ToArray();
    }

    public Container_Transaction[] ListConsignment(Container ContUser)
    {
        store.Verify(ContUser.Signature);
        return Seed.Consignments.Where(n => Match.Like(n.CNNo, ContUser.CNNo))
            .Select(n => new Container_Transaction { TransType = n.TransType, SerialNo = n.SerialNo, RefNo = n.RefNo, Dates = n.Date, TotalQty = n.TotalQty })
            .ToArray();
    }

    #endregion
}
