/*
 * Computes the standard CRC-32 of a byte array with a lookup table built once for the class, and
 * keeps the last result in CrcValue.
 */
namespace dbCompare
{
    /// <summary>
    /// The CRC-32 checksum (IEEE 802.3, reflected polynomial 0xEDB88320) written ahead of saved
    /// result XML.
    /// </summary>
    public class clsCrc32
    {
        private static readonly uint[] _table = CreateTable();

        public uint CrcValue { get; private set; }

        public uint ComputeHash(byte[] data)
        {
            // The register starts at all ones and is inverted at the end, so an empty array gives
            // 0.
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
                crc = (crc >> 8) ^ _table[(crc ^ b) & 0xFF];
            this.CrcValue = ~crc;
            return this.CrcValue;
        }

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
