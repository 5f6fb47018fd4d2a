/*
 * Every property getter calls 無地, so each read builds a fresh Bitmap instead of returning a shared
 * one. Two reads of the same property yield two separate objects, and each stays with whoever read
 * it.
 */
using System.Drawing;

namespace 家系.Properties
{
    /// <summary>
    /// 画像リソース。元の絵は無いので、どれも無地（白地に灰色の枠）の 16×16 の代わりの画像を返す。
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap folder_document2 { get { return 無地(); } }
        internal static Bitmap www { get { return 無地(); } }
        internal static Bitmap error { get { return 無地(); } }
        internal static Bitmap inifile { get { return 無地(); } }
        internal static Bitmap モニタ { get { return 無地(); } }
        internal static Bitmap printer { get { return 無地(); } }
        internal static Bitmap PrintSetupHS { get { return 無地(); } }
        internal static Bitmap PrintPreviewHS { get { return 無地(); } }
        internal static Bitmap help { get { return 無地(); } }
        internal static Bitmap search { get { return 無地(); } }

        private static Bitmap 無地()
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // A 15×15 rectangle drawn from the origin touches pixels 0 through 15, so the
                // border lands exactly on the image's outer ring of pixels.
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
            }
            return bmp;
        }
    }
}
