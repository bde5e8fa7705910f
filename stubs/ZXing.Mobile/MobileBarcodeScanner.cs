// Stand-in for ZXing.Net.Mobile's MobileBarcodeScanner: the camera is the picture the text screen's
// `scan <file>` command gives (Android.Phone.NextPicture); it is read with SkiaSharp and decoded
// with ZXing.Net.
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using SkiaSharp;
using ZXing;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        /// <summary>Binds the scanner to the application; the stand-in camera needs nothing from it.</summary>
        public static void Initialize(Android.App.Application app)
        {
        }

        /// <summary>Opens the camera until a picture comes, then decodes it: the barcode found, or null.</summary>
        public async Task<Result> Scan()
        {
            string picture;
            while ((picture = Android.Phone.NextPicture) == null)
                await Task.Delay(100);
            Android.Phone.NextPicture = null;
            return await Task.Run(() => Decode(picture));
        }

        static Result Decode(string file)
        {
            using (var bitmap = SKBitmap.Decode(file))
            {
                if (bitmap == null)
                    return null;
                var info = new SKImageInfo(bitmap.Width, bitmap.Height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
                var pixels = new byte[info.BytesSize];
                var handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
                try
                {
                    using (var pixmap = bitmap.PeekPixels())
                        if (pixmap == null || !pixmap.ReadPixels(info, handle.AddrOfPinnedObject(), info.RowBytes))
                            return null;
                }
                finally
                {
                    handle.Free();
                }
                var reader = new BarcodeReaderGeneric { AutoRotate = true };
                reader.Options.TryHarder = true;
                return reader.Decode(new RGBLuminanceSource(pixels, info.Width, info.Height, RGBLuminanceSource.BitmapFormat.BGRA32));
            }
        }
    }
}
