/*
 * Supplies Romanian report labels and a table of English-to-Romanian interface strings. Labels
 * that differ by cash register model are properties that read the static CashRegister field on
 * every access, so assigning CashRegister changes all of them at once. The remaining labels are
 * constants shared by every model. Translation packs its pairs into one string, and EcrType lists
 * the register models that the properties tell apart.
 */
using FMReaderRO;
using System;
using System.Linq;
using System.Windows.Forms;

namespace FMReaderRO {
    public static class RomanianLabels {
        /// <summary>
        /// Public constants from here on hold the same text whatever CashRegister is set to.
        /// </summary>
        public const string strReportFiscalFrom = "DE LA";
        public const string strReportFiscalTo = "PANA LA";
        public const string strReportFiscalInt = "NUMERE INTREGI";
        public const string strReportFiscalizedAt = "DATA FISCALIZARII:";
        /// <summary>
        /// Letters are separated by single spaces and words by three, with one leading space, so
        /// this text differs from strReportFiscal and will not match it.
        /// </summary>
        public const string strReportFiscalExchange = " R A P O R T   F I S C A L";
        public const string strReportFiscal = "RAPORT FISCAL";
        public const string strReportFiscalAmanuntit = "DETALIAT";
        public const string strAlteTaxe = "ALTE TAXE";
        /// <summary>
        /// Both trailing spaces are part of the constant's value.
        /// </summary>
        public const string strKlenChange = "JE N  ";

        /// <summary>
        /// Private constants can be used only by code inside RomanianLabels.
        /// </summary>
        private const string strEJReset = "RESETARE E.J.";
        public const string strRaportFiscalRecordTotal = "TOTAL";
        private const string strReportFiscalFromN = "De la   Nr  ";
        private const string strReportFiscalToN = "Pana la Nr  ";
        private const string strReportSertar = "IN SERTAR:";
        private const string strReportNoFiscal = "RAPORT NEFISCAL";
        private const string strReportFiscalScurt = "SUMAR";

        private const string strReportAdditions = "ADAOS:";
        private const string strReportVoidsReceipt = "ANULAT:";

        /// <summary>
        /// The leading space in this value and in strReportTotalOut is part of the text.
        /// </summary>
        private const string strReportTotalIn = " PRIMIT:";
        private const string strReportTotalOut = " REST:";
        private const string strReportOfficialIn = "SUME INTRODUSE / SOLD INITIAL:";
        private const string strReportOfficialOut = "SCOASE:";
        private const string strReportSumVat = "GRUPE TVA";
        public const string strDailyInvoicesPref = "BONURI CUI:";
        public const string strRaportFiscalTotal = "TOTAL PERIOADA";
        public const string strRaportFiscalTl = "TL";
        public const string strReportFiscalVat = "TVA";
        public const string strReportFiscalTax = "TL ALTE TAXE";

        public const string strHeaderChanged = "Antet schimbat:";
        public const string strEIKChanged = "CIF este schimbat:";

        /// <summary>
        /// Each model-dependent label tests CashRegister when it is read and returns one text for a
        /// single model and another for all the rest. For example, with CashRegister set to ELCOM
        /// this returns "NUMERE FRACT.", and with EXCHANGE it returns "CU ZECIMALE".
        /// </summary>
        public static string strReportFiscalDec {
            get { return CashRegister == EcrType.EXCHANGE ? "CU ZECIMALE" : "NUMERE FRACT."; }
        }

        /// <summary>
        /// EXCHANGE again has its own wording. With the default VALMED setting this returns
        /// "RESETARE RAM".
        /// </summary>
        public static string strRamReset {
            get { return CashRegister == EcrType.EXCHANGE ? "RESET RAM" : "RESETARE RAM"; }
        }

        /// <summary>
        /// Only ELCOM gets different text here, while the neighbouring labels single out EXCHANGE,
        /// VALMED or EXCEL.
        /// </summary>
        public static string strFaraTva {
            get { return CashRegister == EcrType.ELCOM ? "SCUTIT DE TVA" : "FARA TVA"; }
        }

        /// <summary>
        /// The two texts also differ in case and spacing, "RAP.FISCAL" against "Rap. Fiscal", so
        /// comparisons must use the text for the current model.
        /// </summary>
        public static string strRapFiscalRecord {
            get { return CashRegister == EcrType.EXCHANGE ? "RAP.FISCAL" : "Rap. Fiscal"; }
        }

        /// <summary>
        /// Four models share one text and EXCHANGE has its own. GIPTRONIC, the only EcrType member
        /// without a case here, falls to "Clienti", as does any integer cast to EcrType outside
        /// 0–5.
        /// </summary>
        public static string strReportClients {
            get {
                switch (CashRegister) {
                    case EcrType.VALMED:
                    case EcrType.EXCEL:
                    case EcrType.ADPOS:
                    case EcrType.ELCOM:
                        return "NUMAR BONURI FISCALE";
                    case EcrType.EXCHANGE:
                        return "NUMAR BONURI";
                    default:
                        return "Clienti";
                }
            }
        }

        /// <summary>
        /// VALMED is CashRegister's initial value, so this returns "REDUCERE:" until another model
        /// is assigned. Every other model gets "RABAT:".
        /// </summary>
        public static string strReportDiscounts {
            get { return CashRegister == EcrType.VALMED ? "REDUCERE:" : "RABAT:"; }
        }

        /// <summary>
        /// EXCEL is the only model singled out here. With the default VALMED setting the result is
        /// "DATA/ORA ACTIVARE:".
        /// </summary>
        public static string strReportEJInitDate {
            get { return CashRegister == EcrType.EXCEL ? "DATA ACTIVARII JE:" : "DATA/ORA ACTIVARE:"; }
        }

        /// <summary>
        /// The three void labels follow the same split as strReportDiscounts: VALMED gets the
        /// shorter "VOID" wording and every other model gets "VOIDARE".
        /// </summary>
        public static string strReportVoids {
            get { return CashRegister == EcrType.VALMED ? "VOID:" : "VOIDARE:"; }
        }

        public static string strReportVoidsAdd {
            get { return CashRegister == EcrType.VALMED ? "VOID ADAOS:" : "VOIDARE ADAOS:"; }
        }

        public static string strReportVoidsDsc {
            get { return CashRegister == EcrType.VALMED ? "VOID REDUCERE:" : "VOIDARE RABAT:"; }
        }

        /// <summary>
        /// VALMED gets the plural form, and every other model gets the singular.
        /// </summary>
        public static string strReportCash {
            get { return CashRegister == EcrType.VALMED ? "VANZARI:" : "VANZARE:"; }
        }

        /// <summary>
        /// Holds 160 raw bytes in eight rows of twenty. The field is public, static and not
        /// readonly, so any code can replace the array or change its elements, and every reader
        /// sees the change.
        /// </summary>
        public static byte[] LOGO = new byte[] {
            0, 31, 255, 224, 0, 0, 63, 255, 254, 0, 0, 63, 255, 255, 0, 0, 127, 255, 255, 128,
            0, 127, 0, 31, 128, 0, 124, 0, 15, 192, 0, 248, 0, 7, 192, 0, 248, 0, 7, 192,
            0, 248, 0, 7, 192, 1, 240, 0, 15, 128, 1, 240, 0, 15, 128, 1, 240, 0, 15, 128,
            3, 224, 0, 31, 0, 3, 224, 0, 31, 0, 3, 224, 0, 31, 0, 7, 192, 0, 62, 0,
            7, 192, 0, 62, 0, 7, 255, 255, 252, 0, 15, 255, 255, 252, 0, 15, 255, 255, 252, 0,
            15, 255, 255, 248, 0, 31, 192, 0, 248, 0, 31, 224, 0, 248, 0, 31, 240, 1, 240, 0,
            62, 248, 1, 240, 0, 62, 124, 1, 240, 0, 62, 62, 3, 224, 0, 124, 31, 3, 224, 0,
            124, 15, 131, 255, 254, 124, 7, 199, 255, 252, 248, 7, 199, 255, 252, 248, 3, 231, 255, 248
        };

        /// <summary>
        /// Holds one value for the whole process, and every model-dependent property above reads it
        /// on each call. Assign it before producing labels for a register; changing it partway
        /// through changes every label read afterwards. Its starting value is VALMED, which is also
        /// EcrType's zero value.
        /// </summary>
        public static EcrType CashRegister = EcrType.VALMED;

        /// <summary>
        /// Each entry is English text, then '@', then the Romanian text, and entries are separated
        /// by CRLF, five asterisks and CRLF. The string ends with one extra CRLF after the last
        /// separator. For example, "Search@Cauta" splits into the key "Search" and the value
        /// "Cauta". Keys and values keep their spaces, as in "Loading file " and "Wrong hash on
        /// receipt ". The field is public and not readonly, so it can be reassigned.
        /// </summary>
        public static string Translation =
                    "Address@Adresa" +
            "\r\n*****" +
                    "\r\nUser mode@Mod de utilizator" +
            "\r\n*****" +
                    "\r\nService mode@Mod de serviz" +
            "\r\n*****" +
                    "\r\nBaud@Viteza" +
            "\r\n*****" +
                    "\r\nBin File@Fisier Bin" +
            "\r\n*****" +
                    "\r\nBin File | *.bin@Fisier Bin | *.bin" +
            "\r\n*****" +
                    "\r\nCalculated hash@Calculare suma control-hash" +
            "\r\n*****" +
                    "\r\nChecking EJ file...@Verificare fisier EJ..." +
            "\r\n*****" +
                    "\r\nConvertedValue@Valoare Convertita" +
            "\r\n*****" +
                    "\r\nEJ File | *.JE@Fisier JE | *.JE" +
            "\r\n*****" +
                    "\r\nEJ file name (.JE)@Nume fisier JE (.JE)" +
            "\r\n*****" +
                    "\r\nEJ view@Vizualizare JE" +
            "\r\n*****" +
                    "\r\nField@Camp" +
            "\r\n*****" +
                    "\r\nFile loaded successful.@Fisierul incarcat cu succes." +
            "\r\n*****" +
                    "\r\nText file loaded successful.@Fisierul text incarcat cu succes." +
            "\r\n*****" +
                    "\r\nEJ file loaded successful.@Fisierul JE incarcat cu succes." +
            "\r\n*****" +
                    "\r\nFiles loaded successful.@Fisiere incarcat cu succes." +
            "\r\n*****" +
                    "\r\nXML Files loaded successful.@Fisiere XML incarcat cu succes." +
            "\r\n*****" +
                    "\r\nFiscal memory reader RO@Cititor memorie fiscala RO" +
            "\r\n*****" +
                    "\r\nXML reader RO@Cititor XML RO" +
            "\r\n*****" +
                    "\r\nFM structure view@Vedere structura MF" +
            "\r\n*****" +
                    "\r\nFM view@Vizualizare MF" +
            "\r\n*****" +
                    "\r\nFormEJ@FormaJE" +
            "\r\n*****" +
                    "\r\nFrom@De la" +
            "\r\n*****" +
                    "\r\nHex value@Valoare HEX" +
            "\r\n*****" +
                    "\r\nInvalid content of EJ!@Date EJ corupte!" +
            "\r\n*****" +
                    "\r\nItemName@Nume" +
            "\r\n*****" +
                    "\r\nLenght@Lungime" +
            "\r\n*****" +
                    "\r\nLoading EJ file...@Se incarca fisierul EJ..." +
            "\r\n*****" +
                    "\r\nLoading file @Se incarca fisierul" +
            "\r\n*****" +
                    "\r\nLoading Fiscal memory file...@Se incarca fisierul memorie fiscala..." +
            "\r\n*****" +
                    "\r\nOpen file@Deschide fisier" +
            "\r\n*****" +
                    "\r\nFM file@Fisier MF" +
            "\r\n*****" +
                    "\r\nEJ file@Fisier JE" +
            "\r\n*****" +
                    "\r\nOpen EJ file (.JE)@Deschide fisier EJ (.JE)" +
            "\r\n*****" +
                    "\r\nOpen EJ file (.JE)@Deschide fisier EJ (.JE)" +
            "\r\n*****" +
                    "\r\nOpen FM file (.bin)@Deschide fisier MF (.bin)" +
            "\r\n*****" +
                    "\r\nOperation canceled by user.@Operatie anulata de utilizator" +
            "\r\n*****" +
                    "\r\nPlease wait...@Va rog asteptati..." +
            "\r\n*****" +
                    "\r\nPort@Port" +
            "\r\n*****" +
                    "\r\nRead EJ@Citesc JE" +
            "\r\n*****" +
                    "\r\nRead EJ from device@Citesc JE din aparat" +
            "\r\n*****" +
                    "\r\nRead XML@Citesc XML" +
            "\r\n*****" +
                    "\r\nRead XML from device@Citesc XML din aparat" +
            "\r\n*****" +
                    "\r\nRead Fiscal Memory from device@Citesc Memoria Fiscala din aparat" +
            "\r\n*****" +
                    "\r\nRead FM@Citesc MF" +
            "\r\n*****" +
                    "\r\nReading Device EJ...@Citire JE din aparat" +
            "\r\n*****" +
                    "\r\nReading Device Fiscal memory...@Citire MF din aparat" +
            "\r\n*****" +
                    "\r\nReceipt hash:@Suma control-hash al bonului" +
            "\r\n*****" +
                    "\r\nRecord type@Tipul inregistrarii" +
            "\r\n*****" +
                    "\r\nRelative Address@Adresa Relativa" +
            "\r\n*****" +
                    "\r\nSave as .txt@Salvare ca .txt" +
            "\r\n*****" +
                    "\r\nSearch@Cauta" +
            "\r\n*****" +
                    "\r\nSelect EJ file (.JE)@Selectati fisierul JE" +
            "\r\n*****" +
                    "\r\nSelect FM or EJ file@Selectati fisierul FM sau EJ" +
            "\r\n*****" +
                    "\r\nFM or EJ file@Fisierul FM sau EJ" +
            "\r\n*****" +
                    "\r\nFM, EJ, text file@Fisierul FM, EJ, text" +
            "\r\n*****" +
                    "\r\nSelect fiscal memory content file (.bin)@Selectati fisierul cu continutul memoriei fiscale (.bin)" +
            "\r\n*****" +
                    "\r\nStructureName@Nume Structura" +
            "\r\n*****" +
                    "\r\nThe PortName cannot be empty.  Parameter name: PortName@NumelePorNu ati selectat Portul. Nume parametru: Port" +
            "\r\n*****" +
                    "\r\nTo@Pana la" +
            "\r\n*****" +
                    "\r\nValue@Valoare" +
            "\r\n*****" +
                    "\r\nValueToHexString@Valoare Catre Sir HEX" +
            "\r\n*****" +
                    "\r\nVersion@Versiune" +
            "\r\n*****" +
                    "\r\nWrong hash on receipt @Suma de control-hash gresita a bonului" +
            "\r\n*****" +
                    "\r\nWrong hash@Suma de control-hash gresita" +
            "\r\n*****" +
                    "\r\nThe PortName cannot be empty.@NumelePorNu ati selectat Portul." +
            "\r\n*****" +
                    "\r\nParameter name: PortName@Nume parametru: Port" +
            "\r\n*****" +
                    "\r\nText file@Fisier text" +
            "\r\n*****" +
                    "\r\nText file (.txt)@Text file (.txt)" +
            "\r\n*****" +
                    "\r\nText File | *.txt@Text File | *.txt" +
            "\r\n*****" +
                    "\r\nBy Date@Pe date" +
            "\r\n*****" +
                    "\r\nBy Z number@Pe Z numarul" +
            "\r\n*****" +
                    "\r\nBy receipt@Pe bonuri" +
            "\r\n*****" +
                    "\r\nBy Z report@Pe Nr.Rap.Z " +
            "\r\n*****" +
                    "\r\nReport Number@Nr.Rap.Z " +
            "\r\n*****" +
                    "\r\nRow Number@Nr.Randuri" +
            "\r\n*****" +
                    "\r\nFiscal device NOT found!@AMEF nu raspunde" +
            "\r\n*****" +
                    "\r\nFull EJ content@EJ plin"+
            "\r\n*****" +
                    "\r\nLength@Lungimea"+
            "\r\n*****" +
                    "\r\nNumber of successful processed receipts: @Numarul de bonuri procesate cu succes: " +
            "\r\n*****" +
                    "\r\nNumber of successful processed reports: @Numarul de rapoarte procesate cu succes: "+
            "\r\n*****" +
                    "\r\nSuccessful check.@Verificarea cu succes." +  
            "\r\n*****" +
                    "\r\nBytes read:@Numarul de octeti:" +
            "\r\n*****" +
                    "\r\nFile is not complete!@Fișierul nu este complet!" +
            "\r\n*****" +
                    "\r\nError while loading file@Eroare la incarcarea fisierul" +
            "\r\n*****" +
                    "\r\nEJ view including Non-Fiscal@Vizualizare JE inclusiv Non-fiscale" +
            "\r\n*****" +
                    "\r\nEJ view | Fiscal only@Vizualizare JE | Doar Fiscale" +
            "\r\n*****" +
                    "\r\nFiscal@Fiscale" +
            "\r\n*****" +
                    "\r\nNon-Fiscal@Non-Fiscale" +
            "\r\n*****" +
                    "\r\nFiscal and Non-Fiscal@Fiscale si Non-Fiscale" +
            "\r\n*****" +
                    "\r\nAll@Toate" +
            "\r\n*****" +
                    "\r\nYear@An" +
            "\r\n*****" +
                    "\r\nMonth@Luna" +
            "\r\n*****" +
                    "\r\nMonth@Luna" +
            "\r\n*****" +
                    "\r\nFor Month@Pentru Luna" +
            "\r\n*****" +
                    "\r\nCommunication@Comunicare" +
            "\r\n*****" +
                    "\r\nIP Address@Adresa IP" +
            "\r\n*****" +
                    "\r\nTCP port@TCP port" +
            "\r\n*****" +
                    "\r\nFM and EJ reader RO@MF EJ Cititor RO"+
            "\r\n*****" +
                    "\r\nData@Date" +
            "\r\n*****" +
                    "\r\nFiscal receipts@Încasări fiscale" +
            "\r\n*****" +
                    "\r\nReceipts by choice@Încasări la alegere" +
            "\r\n*****" +
                    "\r\nInvoices@Facturile" +
            "\r\n*****" +
                    "\r\nNon-fiscal receipts@Încasări ne-fiscale" +
            "\r\n*****" +
                    "\r\nDaily Z reports@Rapoarte zilnice Z" +
            "\r\n*****" +
                    "\r\nDuplicates@Duplicat" +
            "\r\n*****" +
                    "\r\nReceipt type@Tipul de primire" +
            "\r\n*****" +
                    "\r\nReport type@Tipul de raport" +
            "\r\n*****" +
                    "\r\n";

        /// <summary>
        /// Explicit values fix each model's integer, so numbers stored or cast to EcrType keep
        /// naming the same model even if members are reordered. Because the enum is nested, outside
        /// code refers to it as RomanianLabels.EcrType.
        /// </summary>
        public enum EcrType : int {
            /// <summary>
            /// Zero, so default(EcrType) is VALMED, which matches CashRegister's initial value.
            /// </summary>
            VALMED = 0,
            /// <summary>
            /// No property above tests for GIPTRONIC, so it always receives each label's fallback
            /// text, for example "Clienti" from strReportClients.
            /// </summary>
            GIPTRONIC = 1,
            /// <summary>
            /// Singled out only by strReportEJInitDate, and grouped with three other models in
            /// strReportClients.
            /// </summary>
            EXCEL = 2,
            /// <summary>
            /// Singled out by no property; it differs from the fallback texts only in
            /// strReportClients.
            /// </summary>
            ADPOS = 3,
            /// <summary>
            /// Gets its own text only in strFaraTva, and shares the strReportClients text with
            /// VALMED, EXCEL and ADPOS.
            /// </summary>
            ELCOM = 4,
            /// <summary>
            /// Selects distinct wording in strReportFiscalDec, strRamReset, strRapFiscalRecord and
            /// strReportClients.
            /// </summary>
            EXCHANGE = 5,
        }
    }
}
