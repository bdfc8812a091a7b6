/*
 * Locks the whole bitmap as 32-bit ARGB on construction, writes pixels straight into the locked
 * memory, and keeps it locked until Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AutoWL
{
    /// <summary>
    /// Быстрый доступ к пикселям растра: блокирует его биты до Dispose.
    /// </summary>
    public class BitmapDecorator : IDisposable
    {
        private readonly Bitmap _bitmap;
        private readonly BitmapData _data;

        public BitmapDecorator(Bitmap bitmap)
        {
            _bitmap = bitmap;
            _data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        }

        public void SetPixel(int x, int y, Color color)
        {
            // The offset is y * Stride + x * 4, with no bounds check; with a stride of 400, pixel
            // (2, 1) is written at byte 408.
            Marshal.WriteInt32(_data.Scan0, y * _data.Stride + x * 4, color.ToArgb());
        }

        public void Dispose()
        {
            _bitmap.UnlockBits(_data);
        }
    }
}
