/*
 * Computes a table-driven 16-bit CRC over a byte array using the bit-reflected form of polynomial
 * 0x1021, a starting value of 0xFFFF and no final XOR, and returns it low byte first.
 */
namespace FMReaderRO {
    class Crc16 {
        const ushort polynomial = 0x8408;
        static readonly ushort[] table = new ushort[256];

        /// <summary>
        /// The constructor fills the shared static table, so every new instance rebuilds it.
        /// ComputeHash depends on the table already being filled.
        /// </summary>
        public Crc16() {
            ushort value;
            ushort temp;
            for (ushort i = 0; i < table.Length; ++i) {
                value = 0;
                temp = i;
                for (byte j = 0; j < 8; ++j) {
                    if (((value ^ temp) & 0x0001) != 0) {
                        value = (ushort)((value >> 1) ^ polynomial);
                    } else {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                table[i] = value;
            }
        }

        public byte[] ComputeHash(byte[] bytes) {
            ushort crc = 0xFFFF;
            for (int i = 0; i < bytes.Length; ++i) {
                byte index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ table[index]);
            }

            return new byte[] { (byte)(crc & 0x00FF), (byte)((crc & 0xFF00) >> 8) };
        }
    }
}
