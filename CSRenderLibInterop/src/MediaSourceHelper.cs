/*
 * Converts a native Gdiplus bitmap into a managed 32-bit ARGB Bitmap. It creates a bitmap of the
 * same size, locks it for writing and copies the native pixels into it row by row.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace CSRenderLibInterop
{

	public class MediaSourceHelper
	{
		public MediaSourceHelper()
		{
		}

		/// <summary>
		/// Copies the native frame's pixels, so the managed bitmap outlives the native frame.
		/// </summary>
		public static unsafe Bitmap GdiplusBitmapPtrToCSharpBitmap(Gdiplus.Bitmap* bitmap)
		{
			var managedBitmap = new Bitmap(bitmap->Width, bitmap->Height, PixelFormat.Format32bppArgb);
			var data = managedBitmap.LockBits(new Rectangle(0, 0, bitmap->Width, bitmap->Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			for (int row = 0; row < bitmap->Height; row++)
			{
				// Each row copies Width*4 bytes, with source and destination each advanced by
				// their own stride, because the two strides can differ; for example, a width of
				// 100 copies 400 bytes per row.
				System.Buffer.MemoryCopy(bitmap->Pixels + row * bitmap->Stride, (byte*)data.Scan0 + row * data.Stride, data.Stride, bitmap->Width * 4);
			}
			managedBitmap.UnlockBits(data);
			return managedBitmap;
		}
	}
}
