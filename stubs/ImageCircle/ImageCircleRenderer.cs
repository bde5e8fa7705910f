// Stand-in for ImageCircle.Forms.Plugin's Android renderer: the text screen draws no pictures, so
// there is nothing to register.
namespace ImageCircle.Forms.Plugin.Droid
{
    public class ImageCircleRenderer
    {
        public static void Init()
        {
        }
    }
}
