using System.Collections.Generic;

namespace FMReaderRO
{
    /// <summary>
    /// Record layouts of the fiscal memory. Each Get method returns a new record whose items, in
    /// order, cover the record's bytes; the first item is always the 1-byte "Identificator".
    /// Item encodings (ContType):
    ///   NULL     reserved bytes, converted to "".
    ///   HEX      code bytes as "0x" + hex digits, e.g. 0x55.
    ///   TEXT     Windows-1250 text of the whole length, not trimmed.
    ///   NUMBER, ZReportOrEventNumber   little-endian unsigned integer, as ulong.
    ///   AMOUNT   little-endian unsigned integer, as double: in hundredths (value / 100), or the
    ///            integer itself when NoDecimalPoint is set.
    ///   PERCENT  2-byte little-endian unsigned, hundredths of a percent, as double (1900 = 19).
    ///   DATE     6 bytes binary: day, month, year - 2000, hour, minute, second.
    ///   DATE2    3 bytes binary: day, month, year - 2000 (time 00:00).
    ///   DATE3    5 bytes binary: day, month, year - 2000, hour, minute (seconds 0).
    ///   BYTES    raw bytes, converted to hex digits without separators.
    ///   BITMAP   logo, 5 bytes a row (DumpItem.ConvertToBitmap).
    /// A date that does not exist (e.g. erased 0xFF bytes) throws on conversion.
    /// </summary>
    public class Dump
    {
        /// <summary>
        /// Characters in a header line: 35 or 48.
        /// </summary>
        public static int SymbolsPerRow = 48;

        static readonly string[] Groups = { "VAT group A", "VAT group B", "VAT group C", "VAT group D", "VAT group E", "Alte tax" };

        static DumpItem I(string name, int len, ContType type)
        {
            return new DumpItem(name, len, type);
        }

        /// <summary>
        /// Puts the 1-byte Identificator, titled with the record's name, before the items.
        /// </summary>
        static DumpRecord Rec(FMrecordCode code, string title, params DumpItem[] items)
        {
            var list = new List<DumpItem>();
            list.Add(new DumpItem("Identificator", 1, ContType.HEX) { StructureName = title });
            list.AddRange(items);
            return new DumpRecord(code, list);
        }

        DumpRecord Headers(FMrecordCode code, string title)
        {
            return Rec(code, title, I("Date", 6, ContType.DATE),
                I("Header 1", SymbolsPerRow, ContType.TEXT),
                I("Header 2", SymbolsPerRow, ContType.TEXT),
                I("Header 3", SymbolsPerRow, ContType.TEXT));
        }

        DumpRecord Counter(FMrecordCode code, string title, string name)
        {
            return Rec(code, title, I("Date", 6, ContType.DATE), I(name, 2, ContType.NUMBER));
        }

        public DumpRecord GetManifList2018()
        {
            return Rec(FMrecordCode.Production, "Production",
                I("Date", 3, ContType.DATE2),
                I("Serial number prefix", 2, ContType.TEXT),
                I("Serial number", 8, ContType.TEXT));
        }

        public DumpRecord GetFiscList2018()
        {
            return Rec(FMrecordCode.Fiscalization, "Fiscalization",
                I("Date", 6, ContType.DATE),
                I("RL number", 10, ContType.TEXT),
                I("Owner VAT Number (CIF)", 12, ContType.TEXT),
                I("VAT rate A", 2, ContType.PERCENT),
                I("VAT rate B", 2, ContType.PERCENT),
                I("VAT rate C", 2, ContType.PERCENT),
                I("VAT rate D", 2, ContType.PERCENT),
                I("Decimal point", 1, ContType.HEX));
        }

        public DumpRecord GetFiscHeaders2018()
        {
            return Headers(FMrecordCode.FiscalizationHeader, "Fiscalization header");
        }

        public DumpRecord GetZRepList2018()
        {
            var items = new List<DumpItem>
            {
                I("Z-report or event Number", 2, ContType.ZReportOrEventNumber),
                I("Reserved", 2, ContType.NULL),
                I("Decimal point", 1, ContType.HEX),
                I("Date", 6, ContType.DATE)
            };
            foreach (var g in Groups)
                items.Add(I("Daily turnover " + g, 4, ContType.AMOUNT));
            items.Add(I("Daily VAT amount VAT group E", 4, ContType.AMOUNT));
            items.Add(I("Daily VAT amount Alte tax", 4, ContType.AMOUNT));
            foreach (var g in Groups)
                items.Add(I("Daily customer turnover " + g, 4, ContType.AMOUNT));
            items.Add(I("Daily receipts count", 2, ContType.NUMBER));
            items.Add(I("Daily customer receipt counter", 2, ContType.NUMBER));
            items.Add(I("Daily signature", 32, ContType.BYTES));
            return Rec(FMrecordCode.Zreport, "Z report", items.ToArray());
        }

        public DumpRecord GetVatRatesList2018()
        {
            return Rec(FMrecordCode.VatRates, "VAT rates change",
                I("Date", 6, ContType.DATE),
                I("VAT rate A", 2, ContType.PERCENT),
                I("VAT rate B", 2, ContType.PERCENT),
                I("VAT rate C", 2, ContType.PERCENT),
                I("VAT rate D", 2, ContType.PERCENT));
        }

        public DumpRecord GetOwnerVatNumberChange2018()
        {
            return Rec(FMrecordCode.OwnerVatNumberChange, "Owner VAT number change",
                I("Date", 6, ContType.DATE),
                I("Owner VAT Number (CIF)", 12, ContType.TEXT));
        }

        public DumpRecord GetSDChangeEventList2018()
        {
            return Counter(FMrecordCode.SDChange, "EJ change", "Last number of EJ");
        }

        public DumpRecord GetSDInitEventList2018()
        {
            return Counter(FMrecordCode.SDInit, "EJ init", "Last number of EJ");
        }

        public DumpRecord GetDecimalChangeEventList2018()
        {
            return Rec(FMrecordCode.DecimalPointChange, "Decimal point change",
                I("Date", 6, ContType.DATE),
                I("Decimal point", 1, ContType.HEX));
        }

        public DumpRecord GetRamResetList2018()
        {
            return Counter(FMrecordCode.RamReset, "RAM reset", "Last number of Reset event");
        }

        public DumpRecord GetBatteryResetList2018()
        {
            return Counter(FMrecordCode.BatteryReset, "Battery reset", "Last number of Reset event");
        }

        public DumpRecord GetSoftResetList2018()
        {
            return Counter(FMrecordCode.SoftwareReset, "Software reset", "Last number of Reset event");
        }

        public DumpRecord GetHeaderChange2018()
        {
            return Headers(FMrecordCode.HeaderChange, "Header change");
        }

        public DumpRecord GetLogo2018()
        {
            return Rec(FMrecordCode.Logo, "Logo",
                I("Date", 5, ContType.DATE3),
                I("Logo Bytes", 160, ContType.BITMAP));
        }
    }
}
