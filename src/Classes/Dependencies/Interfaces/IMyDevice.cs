/*
 * Contract for device and app facts, each returned as a string, that platform code supplies.
 */
namespace Shared.Classes.Dependencies.Interfaces
{
    public interface IMyDevice
    {
        string PhoneModel();
        string IMEI();
        string Platform();
        string AppVersionCode();
        string AppVersionName();
        string Codename();
        string APIlevel();
        string Version();
    }
}
