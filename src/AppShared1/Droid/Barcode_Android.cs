/*
 * Runs a ZXing mobile barcode scan on Android for IBarcode callers and returns the scanned text,
 * or null when the scan gives no result.
 */
using System.Threading.Tasks;
using AppShared1.Droid;
using Shared.Classes.Dependencies.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(Barcode_Android))]
namespace AppShared1.Droid
{
    public class Barcode_Android : IBarcode
    {
        public async Task<string> Scan()
        {
            var result = await new ZXing.Mobile.MobileBarcodeScanner().Scan();
            return result?.Text;
        }
    }
}
