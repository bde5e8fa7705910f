/*
 * Contract for appending text to a named file on the platform.
 */
using System.Threading.Tasks;

namespace Shared.Classes.Dependencies.Interfaces
{
    public interface ISaveAndLoad
    {
        Task SaveTextAsyncAppend(string filename, string text);
    }
}
