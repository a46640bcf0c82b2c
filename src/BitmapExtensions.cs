/*
 * Extension and helper methods that turn bitmaps into black-and-white forms and into byte buffers.
 * ToNonIndexed, ToMonochrome and Resize redraw through a GDI+ Graphics onto a new bitmap. To1Bpp
 * and ToMonochromeByteArray instead read each pixel with GetPixel and pack one bit per pixel by
 * hand. ToMonochromeByteArray emits a complete in-memory BMP file with a two-entry black and white
 * palette, while ToPossifyByteArr parses an existing 1-bit BMP file on disk and repacks its rows
 * into a 576-pixel-wide buffer behind a two-byte prefix. ToNonIndexed and Resize can return the
 * very instance they were given, so callers must not dispose the input and the result as if they
 * were separate objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace FMReaderRO
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Graphics.FromImage cannot draw onto indexed pixel formats, so an indexed source is
        /// redrawn onto a fresh 32bpp RGB bitmap. The format is detected by its enum name
        /// containing "indexed", which matches Format1bppIndexed, Format4bppIndexed,
        /// Format8bppIndexed and Indexed.
        /// </summary>
        public static Bitmap ToNonIndexed(this Bitmap src)
        {
            if (src.PixelFormat.ToString().ToLower().Contains("indexed"))
            {
                Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppRgb);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(src, 0, 0);
                    g.Dispose();
                }
                return bmp;
            }
            // Non-indexed input is returned as is, not copied.
            return src;
        }

        /// <summary>
        /// Draws the source through a color matrix whose three output columns each hold the
        /// 0.299/0.587/0.114 luma weights, so R, G and B all become the same gray level.
        /// SetThreshold(0.8) then sets every channel above 0.8 to full and the rest to zero.
        /// Example: (200, 200, 200) has gray 200/255 ≈ 0.78 and turns black, while (220, 220, 220)
        /// at ≈ 0.86 turns white. Alpha passes through unchanged via the fourth row.
        /// </summary>
        public static Bitmap ToMonochrome(this Bitmap bmp)
        {
            // The result uses the default 32bpp ARGB format, so it holds only black and white
            // pixels but is not a 1-bit image.
            Bitmap m_bitmap = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(m_bitmap))
            {
                ColorMatrix colorMatrix = new ColorMatrix(new float[][]{
                            new float[]{.299f, .299f, .299f, 0, 0},
                            new float[]{.587f, .587f, .587f, 0, 0},
                            new float[]{.114f, .114f, .114f, 0, 0},
                            new float[]{0,      0,      0,      1, 0},
                            new float[]{0,      0,      0,    0, 1}});
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(colorMatrix);
                attributes.SetThreshold(0.8f);
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height,
                   GraphicsUnit.Pixel, attributes);
                attributes.Dispose();
                g.Dispose();
            }
            return m_bitmap;
        }


        /// <summary>
        /// This overload draws the same way as the parameterless one, but takes the cut-off from
        /// the caller on GDI+'s 0 to 1 scale instead of the fixed 0.8.
        /// </summary>
        public static Bitmap ToMonochrome(this Bitmap bmp, float Threshold)
        {
            Bitmap m_bitmap = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(m_bitmap))
            {
                ColorMatrix colorMatrix = new ColorMatrix(new float[][]{
                            new float[]{.299f, .299f, .299f, 0, 0},
                            new float[]{.587f, .587f, .587f, 0, 0},
                            new float[]{.114f, .114f, .114f, 0, 0},
                            new float[]{0,      0,      0,      1, 0},
                            new float[]{0,      0,      0,    0, 1}});
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(colorMatrix);
                attributes.SetThreshold(Threshold);
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height,
                   GraphicsUnit.Pixel, attributes);
                attributes.Dispose();
                g.Dispose();
            }
            return m_bitmap;
        }

        /// <summary>
        /// Builds a true 1-bit indexed bitmap one row at a time. Each pixel whose HSL brightness is
        /// at least 0.5 sets its bit, most significant bit first, and the new bitmap's default
        /// two-color palette decides how a set bit is shown. The source is read with GetPixel, so
        /// its pixel format does not matter, and it is left undisposed.
        /// </summary>
        public static Bitmap To1Bpp(this Bitmap img)
        {
            int w = img.Width;
            int h = img.Height;
            Bitmap lockedBitmap = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            BitmapData lockedBitmapData = lockedBitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);

            // This buffer holds one row's worth of bits, rounded up to whole bytes. A width of 10
            // needs (10 + 7) / 8 = 2 bytes, and pixel 9 lands in byte 1 under mask 128 >> 1 =
            // 0x40.
            byte[] bytes = new byte[(w + 7) / 8];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // The buffer is reused across rows, so each byte is cleared when its first
                    // pixel is reached instead of being reallocated.
                    if (x % 8 == 0) bytes[x / 8] = 0;
                    if (img.GetPixel(x, y).GetBrightness() >= 0.5) bytes[x / 8] |= (byte)(128 >> (x % 8));
                }
                // Each row is copied to Scan0 + Stride * y because Stride may be padded past the
                // packed byte count. The padding bytes are not written.
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)(lockedBitmapData.Scan0 + lockedBitmapData.Stride * y), bytes.Length);
            }

            // The locked pixel data is written back to the bitmap by UnlockBits, so this call has
            // to come before the bitmap is returned.
            lockedBitmap.UnlockBits(lockedBitmapData);
            return lockedBitmap;
        }

        /// <summary>
        /// Returns the input itself when it already has the requested size. Otherwise it draws the
        /// input with high-quality bicubic interpolation onto a new default-format bitmap,
        /// stretching it to width × height without keeping the aspect ratio.
        /// </summary>
        public static Bitmap Resize(this Bitmap bmp, int width, int height)
        {
            if (bmp.Width == width && bmp.Height == height)
            {
                return bmp;
            }
            Bitmap m_bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(m_bitmap))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.DrawImage(bmp, 0, 0, width, height);
                g.Dispose();
            }
            return m_bitmap;
        }

        /// <summary>
        /// Serializes the bitmap as a complete 1-bit BMP file in memory: a 14-byte file header, a
        /// 40-byte info header, an 8-byte palette, then the pixel bits. Multi-byte fields are
        /// written either through BitConverter, whose byte order follows the machine and is
        /// little-endian on x86 and x64, or by setting only the low bytes of a zeroed array.
        /// </summary>
        public static byte[] ToMonochromeByteArray(this Bitmap bitmap)
        {
            List<byte> ms = new List<byte>();
            // Type = bitmap
            byte[] type = new byte[] { 0x42, 0x4D };
            ms.AddRange(type);
            // The file-size field counts the 62 header and palette bytes plus one bit per pixel.
            // For 64 × 32 pixels that is 62 + 2048 / 8 = 318.
            byte[] size = BitConverter.GetBytes(62 + bitmap.Width * bitmap.Height / 8);
            ms.AddRange(size);
            byte[] reserved = new byte[4]; // must be zero
            ms.AddRange(reserved);
            // This field is the offset of the pixel data: 14 + 40 + 8 = 62, which is 0x3E.
            byte[] offBits = new byte[4];
            offBits[0] = 0x3E;
            ms.AddRange(offBits);
            // This field is the size of the info header that follows, 40 bytes (0x28).
            byte[] headerSize = new byte[4];
            headerSize[0] = 0x28;
            ms.AddRange(headerSize);
            byte[] sizeX = BitConverter.GetBytes((int)bitmap.Width);
            ms.AddRange(sizeX);
            byte[] sizeY = BitConverter.GetBytes((int)bitmap.Height);
            ms.AddRange(sizeY);
            // Color-plane count, which the BMP format fixes at 1.
            byte[] bits = new byte[2];
            bits[0] = 0x01;
            ms.AddRange(bits);
            // Bits per pixel is 1, so each pixel indexes the two-entry palette below.
            byte[] bits2 = new byte[2];
            bits2[0] = 0x01;
            ms.AddRange(bits2);
            byte[] compression = new byte[4]; // zero - uncompressed
            ms.AddRange(compression);
            byte[] sizeImage = BitConverter.GetBytes(bitmap.Width * bitmap.Height / 8);
            ms.AddRange(sizeImage);
            // Horizontal and vertical resolution are both 0x0EC4 = 3780 pixels per metre, set
            // through the low two bytes.
            byte[] xPelsPerMeter = new byte[4];
            xPelsPerMeter[0] = 0xC4;
            xPelsPerMeter[1] = 0x0E;
            ms.AddRange(xPelsPerMeter);
            byte[] yPelsPerMeter = new byte[4];
            yPelsPerMeter[0] = 0xC4;
            yPelsPerMeter[1] = 0x0E;
            ms.AddRange(yPelsPerMeter);
            byte[] clrUsed = new byte[4]; // number of colors in pallete
            // Zero here means the full 2^1 = 2 colors implied by the bit depth.
            ms.AddRange(clrUsed);
            byte[] clrImportant = new byte[4]; // all colors are important	
            ms.AddRange(clrImportant);

            // Palette entries are stored blue, green, red, reserved. Entry 0 is black and entry 1
            // is white, so a set bit below means white.
            byte[] pallete = { 0, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0 };
            ms.AddRange(pallete);
            // A pixel becomes a set (white) bit when its luma, with 0.3/0.59/0.11 weights, is
            // above 127. Pure red (255, 0, 0) gives luma 76 and stays black.
            int threshold = 0x7F;
            int total = bitmap.Height * bitmap.Width;
            int ndx = 0;
            BitArray bitarray = new BitArray(total);
            // BMP rows with a positive height are stored bottom-up, so the loop starts from the
            // last image row.
            for (int y = bitmap.Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    var _c = bitmap.GetPixel(x, y);
                    var luma = (int)(_c.R * 0.3 + _c.G * 0.59 + _c.B * 0.11);
                    // BitArray.CopyTo puts element 0 in the least significant bit of each byte,
                    // but BMP wants the leftmost pixel in the most significant bit. The index is
                    // therefore mirrored within its byte as i = (ndx - ndx % 8) + 7 - ndx % 8: ndx
                    // 0 gives 7, and ndx 9 gives 8 + 7 - 1 = 14.
                    int i = 8 - (ndx % 8) + ndx - (ndx % 8) - 1;
                    bitarray[i] = (luma > threshold);
                    ndx++;
                }
            }

            // Bits run on from one row into the next with no per-row padding, and the header sizes
            // use Width * Height / 8. Both match BMP's 4-byte row alignment when Width is a
            // multiple of 32.
            byte[] arr = new byte[total / 8];
            bitarray.CopyTo(arr, 0);
            ms.AddRange(arr);

            return ms.ToArray();
        }

        /// <summary>
        /// Converts a 1-bit BMP file on disk into rows of 72 bytes (576 pixels), preceded by the
        /// byte 'M' and the row count. The file is opened once as a Bitmap only to read its height.
        /// It is then read raw, and its headers are parsed by fixed offsets.
        /// </summary>
        public static byte[] ToPossifyByteArr(string file)
        {
            byte[] arr = null;
            int height;
            int width = 576;
            using (System.Drawing.Image image = new Bitmap(file))
            {
                // The buffer holds two prefix bytes plus 576 / 8 = 72 bytes per row. The height
                // fits in one byte because anything over 80 is rejected just below.
                arr = new byte[width / 8 * image.Height + 2];
                arr[0] = (byte)'M';
                height = image.Height;
                arr[1] = (byte)height;
            }
            if (height > 80)
            {
                throw (new Exception("Invalid bitmap height (max 80 px)."));
            }
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] bmp = new byte[fs.Length];
                fs.Read(bmp, 0, bmp.Length);
                // Offset 28 is the bits-per-pixel field of the info header (14-byte file header +
                // 14), and only 1-bit files pass this check.
                if (BitConverter.ToUInt16(bmp, 28) != 1)
                {
                    throw (new Exception("Invalid bitmap format."));
                }
                // Offset 10 holds the start of the pixel data and offset 34 the pixel-data size.
                int rast = BitConverter.ToInt32(bmp, 10);
                int bmpLen = BitConverter.ToInt32(bmp, 34);
                // The padded row stride is derived as size / height. A 384-pixel-wide, 40-row file
                // with size 1920 gives a stride of 48, so 48 bytes per row are copied and the
                // other 24 of each 72-byte row stay zero. A zero size field gives a stride of 0,
                // so nothing is copied.
                int bmpwidth = bmpLen / height;
                int copyWidth = width / 8;
                // Rows wider than 576 pixels are cut to their first 72 bytes.
                if (copyWidth > bmpwidth) copyWidth = bmpwidth;
                for (int x = 0; x < height; x++)
                {
                    // File row x is stored bottom-up, so it goes to output row height - x - 1,
                    // after the two prefix bytes.
                    Array.Copy(bmp, rast + x * bmpwidth, arr, (height - x - 1) * (width / 8) + 2, copyWidth);
                }
                // Every data byte is inverted, including the unfilled tail of each row, so zero
                // bits from the file come out as 1 and unfilled bytes become 0xFF. The two prefix
                // bytes are skipped.
                for (int x = 2; x < arr.Length; x++)
                {
                    arr[x] = (byte)(~arr[x]);
                }
                
            }
            return arr;
        }

    }
}
