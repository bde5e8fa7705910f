/*
 * Contract for a platform barcode scan that returns the scanned text asynchronously.
 */
using System.Threading.Tasks;

namespace Shared.Classes.Dependencies.Interfaces
{
    public interface IBarcode
    {
        Task<string> Scan();
    }
}
