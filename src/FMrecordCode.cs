namespace FMReaderRO
{
    /// <summary>
    /// First byte of every fiscal memory record; it selects the record's layout in Dump.
    /// </summary>
    public enum FMrecordCode : byte
    {
        Production = 0x01,
        Fiscalization = 0x02,
        FiscalizationHeader = 0x03,
        Zreport = 0x04,
        VatRates = 0x05,
        OwnerVatNumberChange = 0x06,
        SDChange = 0x07,
        SDInit = 0x08,
        DecimalPointChange = 0x09,
        RamReset = 0x0A,
        BatteryReset = 0x0B,
        SoftwareReset = 0x0C,
        HeaderChange = 0x0D,
        Logo = 0x0E,
        /// <summary>
        /// Erased flash between records; skipped one byte at a time.
        /// </summary>
        EMPTY = 0xFF
    }
}
