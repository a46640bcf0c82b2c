using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace FMReaderRO
{
    /// <summary>
    /// One named field of a fiscal memory record. LoadFM fills Value, Address and
    /// NoDecimalPoint, then sets ConvertedValue from ConvertToObject.
    /// </summary>
    public class DumpItem
    {
        public string ItemName { get; set; }

        /// <summary>
        /// The record's title on its first item, "" on the others.
        /// </summary>
        public string StructureName { get; set; }

        public int Lenght { get; set; }

        public ContType Type { get; set; }

        public byte[] Value { get; set; }

        public object ConvertedValue { get; set; }

        public int Address { get; set; }

        /// <summary>
        /// Set for every item of a Z report whose decimal point byte is 85; AMOUNT values are
        /// then whole numbers instead of hundredths.
        /// </summary>
        public bool NoDecimalPoint { get; set; }

        public string ValueToHexString
        {
            get { return Value == null ? "" : BitConverter.ToString(Value); }
        }

        public DumpItem(string itemName, int lenght, ContType type)
        {
            ItemName = itemName;
            StructureName = "";
            Lenght = lenght;
            Type = type;
        }

        /// <summary>
        /// Converts bytes by Type as described in Dump.cs. Invalid dates throw.
        /// </summary>
        public object ConvertToObject(byte[] bytes)
        {
            switch (Type)
            {
                case ContType.NULL:
                    return "";
                case ContType.HEX:
                    return "0x" + BitConverter.ToString(bytes).Replace("-", "");
                case ContType.TEXT:
                    return Program.Windows1250Encoding.GetString(bytes);
                case ContType.NUMBER:
                case ContType.ZReportOrEventNumber:
                    return ToULong(bytes);
                case ContType.AMOUNT:
                    return NoDecimalPoint ? (double)ToULong(bytes) : ToULong(bytes) / 100.0;
                case ContType.PERCENT:
                    return ToULong(bytes) / 100.0;
                case ContType.DATE:
                    return new DateTime(2000 + bytes[2], bytes[1], bytes[0], bytes[3], bytes[4], bytes[5]);
                case ContType.DATE2:
                    return new DateTime(2000 + bytes[2], bytes[1], bytes[0]);
                case ContType.DATE3:
                    return new DateTime(2000 + bytes[2], bytes[1], bytes[0], bytes[3], bytes[4], 0);
                case ContType.BYTES:
                    return BitConverter.ToString(bytes).Replace("-", "");
                case ContType.BITMAP:
                    return ConvertToBitmap(bytes);
            }
            throw new NotSupportedException("Unknown item type " + Type);
        }

        /// <summary>
        /// Little-endian unsigned integer of up to 8 bytes.
        /// </summary>
        static ulong ToULong(byte[] bytes)
        {
            ulong n = 0;
            for (int i = bytes.Length - 1; i >= 0; i--)
                n = (n << 8) | bytes[i];
            return n;
        }

        /// <summary>
        /// A 40 pixel wide one-bit image, 5 bytes a row, the most significant bit leftmost; a set
        /// bit is black. 160 bytes give 40 x 32.
        /// </summary>
        public static Bitmap ConvertToBitmap(byte[] bytes)
        {
            const int rowBytes = 5;
            int height = bytes.Length / rowBytes;
            Bitmap bmp = new Bitmap(rowBytes * 8, height, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < rowBytes * 8; x++)
                {
                    bool set = (bytes[y * rowBytes + x / 8] & (0x80 >> (x % 8))) != 0;
                    bmp.SetPixel(x, y, set ? Color.Black : Color.White);
                }
            }
            return bmp;
        }
    }
}
