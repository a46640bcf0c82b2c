using System.Collections.Generic;

namespace FMReaderRO
{
    /// <summary>
    /// Rows of 16 bytes for the hex grid. Rows read the array on demand, so a large dump costs
    /// one small object per row.
    /// </summary>
    public class HexMap
    {
        public List<HexRow> List { get; private set; }

        public void Fill(byte[] bytes)
        {
            List = new List<HexRow>();
            for (int i = 0; i < bytes.Length; i += 16)
                List.Add(new HexRow(bytes, i));
        }
    }

    /// <summary>
    /// One grid row: Address like "0x000010" and cells like "0x0A"; cells past the end of the
    /// data are null.
    /// </summary>
    public class HexRow
    {
        private readonly byte[] bytes;
        private readonly int offset;

        public HexRow(byte[] bytes, int offset)
        {
            this.bytes = bytes;
            this.offset = offset;
        }

        public string Address { get { return "0x" + offset.ToString("X6"); } }

        string Cell(int i)
        {
            int p = offset + i;
            return p < bytes.Length ? "0x" + bytes[p].ToString("X2") : null;
        }

        public string B_00 { get { return Cell(0); } }
        public string B_01 { get { return Cell(1); } }
        public string B_02 { get { return Cell(2); } }
        public string B_03 { get { return Cell(3); } }
        public string B_04 { get { return Cell(4); } }
        public string B_05 { get { return Cell(5); } }
        public string B_06 { get { return Cell(6); } }
        public string B_07 { get { return Cell(7); } }
        public string B_08 { get { return Cell(8); } }
        public string B_09 { get { return Cell(9); } }
        public string B_0A { get { return Cell(10); } }
        public string B_0B { get { return Cell(11); } }
        public string B_0C { get { return Cell(12); } }
        public string B_0D { get { return Cell(13); } }
        public string B_0E { get { return Cell(14); } }
        public string B_0F { get { return Cell(15); } }
    }
}
