/*
 * Loads KSeF profiles from the current user's registry into one shared list, builds output file
 * paths for an invoice's send status and UPO, and defines the data carried through an invoice
 * send. It also reads and writes FA_3 invoices as XML and produces a text preview of them. For the
 * preview, fakturaXML.opis wraps the invoice in TDane, which turns the parties, amounts and lines
 * into display strings. The XML helpers do not throw: they catch exceptions and return null or
 * false, with the message in the Error out parameter.
 */
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Sessions;
using Microsoft.Win32;
using LanneNia.IO.FA_3;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
namespace lanneNia.melsarix
{
    public static class Defs
    {
        /// <summary>
        /// One shared list for the whole program. WczytajProfile rebuilds it, so anything holding a
        /// reference sees the new contents rather than a new list.
        /// </summary>
        public static readonly BindingList<TProfil> profile = new BindingList<TProfil>();

        /// <summary>
        /// profile/*nip
        /// </summary>
        public static void WczytajProfile()
        {
            string[] nips = [];
            // Clearing first lets repeated calls replace the profiles instead of appending
            // duplicates.
            profile.Clear();

            using (RegistryKey? profileKey = Registry.CurrentUser.OpenSubKey(@"Software\MELSARIX\KSEF\Profil"))
            {
                // If the key is missing, nips stays empty and the list ends up empty, with no
                // error.
                if (profileKey != null) nips = profileKey.GetSubKeyNames();

                foreach (string? nip in nips)
                {
                    // Subkey names that fail the NIP check are skipped, so stray keys under the
                    // profile key are ignored.
                    if (!Const.mf.WalidacjaNIP(nip)) continue;

                    // One NIP can give up to two entries, Prod added before Demo, each only if
                    // that environment's profile exists.
                    if (TProfil.JestTakiProfil(SrodowiskoKSeF.Prod, nip))
                    {
                        TProfil prod = new TProfil(SrodowiskoKSeF.Prod, nip, "", false);
                        profile.Add(prod);
                    }

                    if (TProfil.JestTakiProfil(SrodowiskoKSeF.Demo, nip))
                    {
                        TProfil demo = new TProfil(SrodowiskoKSeF.Demo, nip, "", false);
                        profile.Add(demo);
                    }

                }
            }
        }

        public static string plikStatusuWysylki(string Outbox, string plikFaktury)
        {
            // GetFileNameWithoutExtension drops both the folder and the extension. For example,
            // Outbox "C:\out" and "D:\in\a.xml" give "a", then "C:\out\a.json".
            plikFaktury = Path.GetFileNameWithoutExtension(plikFaktury);
            return Outbox + @"\" + Path.GetFileName(plikFaktury) + @".json";
        }


        public static string plikUPO(string Outbox, string plikFaktury)
        {
            // Same naming as plikStatusuWysylki but with ".upo". For example, "D:\in\a.xml" gives
            // "C:\out\a.upo".
            plikFaktury = Path.GetFileNameWithoutExtension(plikFaktury);
            return Outbox + @"\" + Path.GetFileName(plikFaktury) + ".upo";
        }

    }


    /// <summary>
    /// Holds the outcome of sending one invoice file. OK starts false, and the other fields are
    /// filled in as the send goes on.
    /// </summary>
    public struct TWyslijFaktureRes
    {
        public string plik { get; } = "";
        public string plikJson { get; } = "";
        public string? plikSent { get; set; }
        public bool OK { get; set; }
        public string? blad { get; set; }

        public string? numerFaktury { get; set; }
        public string? numerRefFaktury { get; set; }
        public string? numerRefSesji { get; set; }
        public int? status { get; set; }

        public FileMetadata? meta { get; set; }
        public FileMetadata? encMeta { get; set; }

        /// <summary>
        /// Starts as an empty array, not null. EncInvoice stays null until it is set.
        /// </summary>
        public byte[] Invoice { get; set; } = [];
        public byte[]? EncInvoice { get; set; }

        public TWyslijFaktureRes(string _plik)
        {
            plik = _plik;
            // The same file as plikStatusuWysylki: "a.xml" in OUTBOX gives "a.json" beside it.
            plikJson = Path.ChangeExtension(_plik, ".json");
            OK = false;
        }

    }

    struct TDane
    {
        /// <summary>
        /// The invoice is kept so that Pozycje can format the lines each time it is read.
        /// </summary>
        readonly fakturaXML Fa;

        public readonly string Sprzedawca;
        public readonly string Nabywca;
        public readonly string KwotaBrutto;
        public readonly string Data;
        public readonly string Numer;
        public readonly string Rodzaj;
        public readonly int Pozycji;

        public TDane(fakturaXML Fa)
        {
            this.Fa = Fa;

            Sprzedawca = $"{Fa.Podmiot1.DaneIdentyfikacyjne.NIP} {Fa.Podmiot1.DaneIdentyfikacyjne.Nazwa}";
            // Null parts come out as empty text, so a buyer with no EU VAT number gets a double
            // space between NIP and name.
            Nabywca = $"{Fa.Podmiot2.DaneIdentyfikacyjne.NIP} {Fa.Podmiot2.DaneIdentyfikacyjne.NrVatUE} {Fa.Podmiot2.DaneIdentyfikacyjne.Nazwa}";
            // "C" uses the current culture's currency format, and the currency code is added after
            // it.
            KwotaBrutto = $"{Fa.Fa.P_15.ToString("C")} {Fa.Fa.KodWaluty}";
            Data = Fa.Fa.P_1.ToString("yyyy-MM-dd");
            Numer = Fa.Fa.P_2;
            Rodzaj = Fa.Fa.RodzajFaktury.ToString();

            // An invoice with no line list counts as 0 lines instead of failing.
            Pozycji = Fa.Fa.FaWiersz?.Count() ?? 0;
        }

        /// <summary>
        /// A new array is built on every read. Without a line list the result is empty.
        /// </summary>
        public readonly string[] Pozycje => Fa.Fa.FaWiersz?.Select(FormatujPozycje).ToArray() ?? [];

        private static string FormatujPozycje(FakturaFaFaWiersz pozycja)
        {
            string[] s = [
                $"{pozycja.NrWierszaFa}. {pozycja.P_7}",
                " · ",
                $"{pozycja.P_8B} {pozycja.P_8A}",
                " · ",
                (pozycja.P_9A?.ToString("C") ?? "brutto") + " ",
                (pozycja.P_9B?.ToString("C") ?? "netto") ?? ""
            ];

            return Const.Slowa(s);
        }
    }


    [XmlRoot("Faktura", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class fakturaXML : Faktura
    {
        /// <summary>
        /// XmlRoot="Faktura" z FA_3 ma ustawione Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/", a my powyżej ustawiliśmy "http://crd.gov.pl/wzor/2025/06/25/13775/".
        /// Można ustawić za pomocą parametru Namespace="http://crd.gov.pl/wzor/2023/06/29/12648/", ale wtedy trzeba zmienić FA_3.cs żeby XmlRoot="Faktura" było bez Namespace.
        /// </summary>

        /// <summary>
        /// Z wyjątkami
        /// </summary>
        public static fakturaXML? WczytajzPLiku(string plik, out string? Error)
        {
            try
            {
                using (var f = File.OpenRead(plik))
                {
                    var ser = new XmlSerializer(typeof(fakturaXML));
                    Error = null;
                    // A null result from Deserialize is turned into an exception, so it ends up in
                    // the catch below like a missing file or bad XML.
                    return (fakturaXML)(ser.Deserialize(f) ?? throw new Exception("Nie udało się odczytać faktury z pliku XML."));
                }
            }
            catch (Exception ex)
            {
                // All failures come back as the message plus a null result, so callers must check
                // for null.
                Error = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Z wyjątkami
        /// </summary>
        public string? XML(out string? Error)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(fakturaXML));

                using (Utf8StringWriter sw = new Utf8StringWriter())
                {
                    // An indented document that keeps the XML declaration, with repeated namespace
                    // declarations dropped.
                    XmlWriterSettings settings = new XmlWriterSettings
                    {
                        Encoding = Encoding.UTF8,
                        Indent = true,
                        OmitXmlDeclaration = false,
                        CheckCharacters = true,
                        ConformanceLevel = ConformanceLevel.Document,
                        NamespaceHandling = NamespaceHandling.OmitDuplicates
                    };

                    using (XmlWriter xw = XmlWriter.Create(sw, settings))
                    {
                        ser.Serialize(xw, this);
                        Error = null;
                        return sw.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Czy operacja została wykonana poprawnie 
        /// </summary>
        public bool ZapiszDoPliku(string plik, out string? Error)
        {
            try
            {
                string? xml = this.XML(out Error);

                // XML has already set Error here, so that message is passed on to the caller.
                if (xml == null) return false;

                // The file is written only after serialization succeeds, so a failed serialization
                // leaves any existing file unchanged.
                File.WriteAllText(plik, xml, Encoding.UTF8);
                Error = null;
                return true;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Opis do podglądu PODMIOT 1 (Wystawca) i PODMIOT 2 (Odbiorca), rodzaj i kwota, oraz pozycje faktury
        /// </summary>
        public string opis
        {
            get
            {
                // A new TDane is built on every read, so the preview always reflects the invoice's
                // current values.
                TDane dane = new TDane(this);

                string[] s = [
                    $"faktura {dane.Rodzaj} nr {Fa.P_2} z dnia {dane.Data} na kwotę {dane.KwotaBrutto} brutto",
                    $"Wystawca: {dane.Sprzedawca}",
                    $"Odbiorca: {dane.Nabywca}",
                    (dane.Pozycji > 0) ? $"Pozycji: {dane.Pozycji}\r\n{string.Join("\r\n", dane.Pozycje)}" : "Na fakturze brak pozycji!"
                ];

                return Const.Linie(s);
            }
        }

    }


}
