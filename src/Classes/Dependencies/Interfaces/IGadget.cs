/*
 * Contract for platform actions: closing the app and opening the dialer.
 */
namespace Shared.Classes.Dependencies.Interfaces
{
    public interface IGadget
    {
        void Close_App();
        void DialPhone(string number);
    }
}
