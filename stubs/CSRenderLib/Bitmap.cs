// Stand-in for the native GDI+ bitmap that the editor's preview engine renders into.
namespace Gdiplus
{
    /// <summary>
    /// Native frame: Height rows of Width pixels, 32 bits each (ARGB, blue byte first), a row
    /// every Stride bytes from Pixels.
    /// </summary>
    public unsafe struct Bitmap
    {
        public int Width;
        public int Height;
        public int Stride;
        public byte* Pixels;
    }
}
