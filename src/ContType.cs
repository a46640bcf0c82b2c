namespace FMReaderRO
{
    /// <summary>
    /// How the bytes of a DumpItem are converted; the encodings are described at the top of
    /// Dump.cs.
    /// </summary>
    public enum ContType
    {
        NULL,
        HEX,
        TEXT,
        NUMBER,
        ZReportOrEventNumber,
        AMOUNT,
        PERCENT,
        DATE,
        DATE2,
        DATE3,
        BYTES,
        BITMAP
    }
}
