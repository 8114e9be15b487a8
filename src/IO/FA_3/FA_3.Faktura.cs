/*
 * Maps an FA (3) invoice onto classes that XmlSerializer writes and reads, with Faktura as the
 * root element and Naglowek, Podmiot1, Podmiot2 and Fa beneath it. All types sit in one XML
 * namespace, and child elements come out in the order the properties are declared, so reordering
 * properties changes the output. Reference-typed members left null are omitted. Enum, decimal and
 * DateTime members are always written, unless they use a Value, ValueSpecified and nullable
 * wrapper trio, where the bool decides whether the element appears. Enums carry their XML text in
 * XmlEnum names, so Item6 is written and read as 6.
 */
namespace LanneNia.IO.FA_3 {
    using System.Xml.Serialization;
    using LanneNia.IO.FA_3.DefinicjeTypy;

    // Faktura FA (3) i jej części, w kolejności elementów schematu; tylko to, co program wypełnia i czyta.

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Faktura", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Xml.Serialization.XmlRootAttribute("Faktura", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class Faktura {

        /// <summary>
        /// Header element; a null Naglowek drops the whole element from the output, as it does for
        /// every reference-typed member here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Naglowek")]
        [System.ComponentModel.DescriptionAttribute("Nagłówek")]
        public TNaglowek Naglowek { get; set; }

        /// <summary>
        /// Seller block, written second; it holds identification and address.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot1")]
        [System.ComponentModel.DescriptionAttribute("Dane podatnika (sprzedawcy)")]
        public FakturaPodmiot1 Podmiot1 { get; set; }

        /// <summary>
        /// Buyer block, written after the seller and before Fa.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot2")]
        [System.ComponentModel.DescriptionAttribute("Dane nabywcy")]
        public FakturaPodmiot2 Podmiot2 { get; set; }

        /// <summary>
        /// Invoice body with dates, totals, annotations, lines and payment; it is written last
        /// under the root.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Fa")]
        [System.ComponentModel.DescriptionAttribute("Szczegóły faktury")]
        public FakturaFa Fa { get; set; }
    }

    /// <summary>
    /// Has one member, so default(TKodFormularza) is already FA and KodFormularza.Value writes FA
    /// without being assigned.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TKodFormularza", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TKodFormularza {

        FA,
    }

    /// <summary>
    /// Only PL is declared, so every TAdres writes PL, and reading a document with any other
    /// country code fails because XmlSerializer finds no matching member.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Kod kraju")]
    [System.Xml.Serialization.XmlTypeAttribute("TKodKraju", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TKodKraju {

        PL,
    }

    /// <summary>
    /// Only PLN is declared, so FakturaFa.KodWaluty writes PLN by default, and other currencies can
    /// be neither read nor written.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Kod waluty")]
    [System.Xml.Serialization.XmlTypeAttribute("TKodWaluty", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TKodWaluty {

        PLN,
    }

    /// <summary>
    /// Single member whose XML text is 6, taken from its XmlEnum name; as the default, it is what a
    /// new FakturaFaPlatnosc writes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Forma płatności")]
    [System.Xml.Serialization.XmlTypeAttribute("TFormaPlatnosci", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TFormaPlatnosci {

        /// <summary>
        /// The C# name Item6 never reaches the XML; only the 6 from XmlEnum does.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Przelew")]
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
    }

    /// <summary>
    /// Header fields in element order: form code, variant, creation timestamp, then system name.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TNaglowek", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class TNaglowek {

        /// <summary>
        /// Null omits the element; a new TNaglowekKodFormularza already holds FA and its attribute
        /// defaults.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KodFormularza")]
        public TNaglowekKodFormularza KodFormularza { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WariantFormularza")]
        public TNaglowekWariantFormularza WariantFormularza { get; set; }

        /// <summary>
        ///Data i czas wytworzenia faktury
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DataWytworzeniaFa", DataType="dateTime")]
        [System.ComponentModel.DescriptionAttribute("Data i czas wytworzenia faktury")]
        public System.DateTime DataWytworzeniaFa { get; set; }

        /// <summary>
        ///Nazwa systemu teleinformatycznego, z którego korzysta podatnik
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("SystemInfo")]
        [System.ComponentModel.DescriptionAttribute("Nazwa systemu teleinformatycznego, z którego korzysta podatnik")]
        public string SystemInfo { get; set; }
    }

    /// <summary>
    /// Form code element: the enum goes into the element text, and the two string properties become
    /// attributes on the same element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TNaglowekKodFormularza", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class TNaglowekKodFormularza {

        /// <summary>
        /// XmlText puts the value inside the element rather than in a child element, so the output
        /// is FA between the tags.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public TKodFormularza Value { get; set; }

        /// <summary>
        /// The initializer supplies the attribute for new objects; when reading, the value in the
        /// document replaces it, and null would drop the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("kodSystemowy")]
        public string kodSystemowy { get; set; } = "FA (3)";

        /// <summary>
        /// Same rule as kodSystemowy: a default for writing that reading overwrites.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("wersjaSchemy")]
        public string wersjaSchemy { get; set; } = "1-0E";
    }

    /// <summary>
    /// Address written as a country code, then one free-text line; only the PL country code can
    /// appear.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TAdres", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class TAdres {

        /// <summary>
        /// Always written; PL is both the default and the only value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KodKraju")]
        [System.ComponentModel.DescriptionAttribute("Kod kraju")]
        public TKodKraju KodKraju { get; set; }

        /// <summary>
        /// MaxLength is a DataAnnotations attribute that XmlSerializer does not check, so longer
        /// text is written as is unless a validator runs first.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AdresL1")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.ComponentModel.DescriptionAttribute("Adres")]
        public string AdresL1 { get; set; }
    }

    /// <summary>
    /// Seller identification: tax number then name, both plain strings with no format check here;
    /// MF.WalidacjaNIP can test the 10-digit rule.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiot1", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class TPodmiot1 {

        [System.Xml.Serialization.XmlElementAttribute("NIP")]
        [System.ComponentModel.DescriptionAttribute("Identyfikator podatkowy NIP")]
        public string NIP { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Nazwa")]
        [System.ComponentModel.DescriptionAttribute("Imię i nazwisko lub nazwa")]
        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Buyer identification: NIP and NrVatUE are independent properties, so each non-null one is
    /// written, NIP first, and nothing here stops both from appearing.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiot2", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class TPodmiot2 {

        [System.Xml.Serialization.XmlElementAttribute("NIP")]
        [System.ComponentModel.DescriptionAttribute("Identyfikator podatkowy NIP")]
        public string NIP { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NrVatUE")]
        [System.ComponentModel.DescriptionAttribute("Numer identyfikacyjny VAT kontrahenta UE")]
        public string NrVatUE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Nazwa")]
        [System.ComponentModel.DescriptionAttribute("Imię i nazwisko lub nazwa")]
        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Wraps seller identification and address so they appear as DaneIdentyfikacyjne and Adres
    /// inside Podmiot1.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot1", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot1 {

        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [System.ComponentModel.DescriptionAttribute("Dane identyfikujące podatnika")]
        public TPodmiot1 DaneIdentyfikacyjne { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Adres")]
        [System.ComponentModel.DescriptionAttribute("Adres podatnika")]
        public TAdres Adres { get; set; }
    }

    /// <summary>
    /// Buyer wrapper; JST and GV are enums with no Specified partner, so both elements are always
    /// written after the address.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot2 {

        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [System.ComponentModel.DescriptionAttribute("Dane identyfikujące nabywcę")]
        public TPodmiot2 DaneIdentyfikacyjne { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Adres")]
        [System.ComponentModel.DescriptionAttribute("Adres nabywcy")]
        public TAdres Adres { get; set; }

        /// <summary>
        /// A new object holds Item1, the first member, which writes 1; set Item2 explicitly when
        /// the invoice does not concern a JST unit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("JST")]
        [System.ComponentModel.DescriptionAttribute("Znacznik jednostki podrzędnej JST")]
        public FakturaPodmiot2JST JST { get; set; }

        /// <summary>
        /// Same default as JST: Item1 writes 1 unless Item2 is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("GV")]
        [System.ComponentModel.DescriptionAttribute("Znacznik członka grupy VAT")]
        public FakturaPodmiot2GV GV { get; set; }
    }

    /// <summary>
    /// Item1 and Item2 serialize as the texts 1 and 2 through their XmlEnum names.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2JST", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum FakturaPodmiot2JST {

        [System.ComponentModel.DescriptionAttribute("Faktura dotyczy jednostki podrzędnej JST")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.ComponentModel.DescriptionAttribute("Faktura nie dotyczy jednostki podrzędnej JST")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    /// <summary>
    /// Mirrors FakturaPodmiot2JST: Item1 writes 1 and Item2 writes 2.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2GV", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum FakturaPodmiot2GV {

        [System.ComponentModel.DescriptionAttribute("Faktura dotyczy członka grupy VAT")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.ComponentModel.DescriptionAttribute("Faktura nie dotyczy członka grupy VAT")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    /// <summary>
    /// Invoice body. Optional numbers and dates use a Value field, a ValueSpecified flag and a
    /// nullable wrapper; assign through the wrapper, which keeps the pair consistent.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFa", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFa {

        /// <summary>
        /// Backing store for FaWiersz, created in the constructor; XmlIgnore keeps it out of the
        /// XML, where the property represents it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaFaWiersz> _FaWiersz;

        /// <summary>
        /// Always written first inside Fa; it defaults to PLN, the only member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KodWaluty")]
        [System.ComponentModel.DescriptionAttribute("Kod waluty")]
        public TKodWaluty KodWaluty { get; set; }

        /// <summary>
        ///Data wystawienia
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_1", DataType="date")]
        [System.ComponentModel.DescriptionAttribute("Data wystawienia")]
        public System.DateTime P_1 { get; set; }

        /// <summary>
        ///Kolejny numer faktury
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_2")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DescriptionAttribute("Kolejny numer faktury")]
        public string P_2 { get; set; }

        /// <summary>
        ///Data dokonania lub zakończenia dostawy towarów lub wykonania usługi
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_6", DataType="date")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.DateTime P_6Value { get; set; }

        /// <summary>
        /// XmlSerializer writes P_6 only while this is true, and it sets this to true when reading
        /// finds the element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_6ValueSpecified { get; set; }

        /// <summary>
        /// Nullable view over the pair: get returns null unless the flag is set, and setting null
        /// stores DateTime.MinValue and clears the flag, so no P_6 appears. DataType date writes
        /// only the calendar date and drops any time of day.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> P_6 {
            get { return this.P_6ValueSpecified ? this.P_6Value : default(System.Nullable<System.DateTime>); }
            set { this.P_6Value = value.GetValueOrDefault(); this.P_6ValueSpecified = value.HasValue; }
        }

        /// <summary>
        ///Suma wartości sprzedaży netto ze stawką podstawową
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_13_1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_13_1Value { get; set; }

        /// <summary>
        /// Controls whether P_13_1 is written; it is false by default, so a new FakturaFa has no
        /// P_13_1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_13_1ValueSpecified { get; set; }

        /// <summary>
        /// Decimals are written in invariant form with their scale kept, so 100.5m writes 100.5 and
        /// 100.50m writes 100.50; round before assigning when a fixed number of places is wanted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_13_1 {
            get { return this.P_13_1ValueSpecified ? this.P_13_1Value : default(System.Nullable<decimal>); }
            set { this.P_13_1Value = value.GetValueOrDefault(); this.P_13_1ValueSpecified = value.HasValue; }
        }

        /// <summary>
        ///Kwota podatku od sumy wartości sprzedaży netto ze stawką podstawową
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_14_1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_14_1Value { get; set; }

        /// <summary>
        /// Presence flag for P_14_1, set through the P_14_1 wrapper below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_14_1ValueSpecified { get; set; }

        /// <summary>
        /// Not derived from P_13_1; the caller sets the tax amount, and null leaves the element
        /// out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_14_1 {
            get { return this.P_14_1ValueSpecified ? this.P_14_1Value : default(System.Nullable<decimal>); }
            set { this.P_14_1Value = value.GetValueOrDefault(); this.P_14_1ValueSpecified = value.HasValue; }
        }

        /// <summary>
        ///Kwota należności ogółem
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_15")]
        [System.ComponentModel.DescriptionAttribute("Kwota należności ogółem")]
        public decimal P_15 { get; set; }

        /// <summary>
        /// Annotations block; every TWybor1_2 inside it is written even if never set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Adnotacje")]
        [System.ComponentModel.DescriptionAttribute("Adnotacje na fakturze")]
        public FakturaFaAdnotacje Adnotacje { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RodzajFaktury")]
        [System.ComponentModel.DescriptionAttribute("Rodzaj faktury")]
        public TRodzajFaktury RodzajFaktury { get; set; }

        /// <summary>
        ///Szczegółowe pozycje faktury
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("FaWiersz")]
        [System.ComponentModel.DescriptionAttribute("Szczegółowe pozycje faktury")]
        public System.Collections.ObjectModel.Collection<FakturaFaFaWiersz> FaWiersz {
            // Returns the same collection instance on every call, and it is never null after
            // construction.
            get { return this._FaWiersz; }
            // With a private setter, XmlSerializer treats the property as a read-only collection
            // and adds each FaWiersz element to the existing instance when reading.
            private set { this._FaWiersz = value; }
        }

        /// <summary>
        /// Payment terms, written after the lines; null omits them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Platnosc")]
        [System.ComponentModel.DescriptionAttribute("Warunki płatności")]
        public FakturaFaPlatnosc Platnosc { get; set; }

        /// <summary>
        /// Creating the collection here lets callers add lines at once; an empty collection writes
        /// no FaWiersz elements.
        /// </summary>
        public FakturaFa() {
            this._FaWiersz = new System.Collections.ObjectModel.Collection<FakturaFaFaWiersz>();
        }
    }

    /// <summary>
    /// Annotation flags in element order. Each TWybor1_2 member defaults to Item1, which writes 1
    /// meaning yes, so every flag that should read no must be set to Item2.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacje", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacje {

        [System.Xml.Serialization.XmlElementAttribute("P_16")]
        [System.ComponentModel.DescriptionAttribute("Metoda kasowa")]
        public TWybor1_2 P_16 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("P_17")]
        [System.ComponentModel.DescriptionAttribute("Samofakturowanie")]
        public TWybor1_2 P_17 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("P_18")]
        [System.ComponentModel.DescriptionAttribute("Odwrotne obciążenie")]
        public TWybor1_2 P_18 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("P_18A")]
        [System.ComponentModel.DescriptionAttribute("Mechanizm podzielonej płatności")]
        public TWybor1_2 P_18A { get; set; }

        /// <summary>
        /// Null omits the exemption block; a non-null object always carries P_19N with the text 1.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Zwolnienie")]
        public FakturaFaAdnotacjeZwolnienie Zwolnienie { get; set; }

        /// <summary>
        /// Same pattern as Zwolnienie: the presence of the object writes P_22N as 1.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NoweSrodkiTransportu")]
        public FakturaFaAdnotacjeNoweSrodkiTransportu NoweSrodkiTransportu { get; set; }

        /// <summary>
        /// Written between NoweSrodkiTransportu and PMarzy, following property order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_23")]
        [System.ComponentModel.DescriptionAttribute("Procedura uproszczona w transakcji trójstronnej")]
        public TWybor1_2 P_23 { get; set; }

        /// <summary>
        /// Last annotation; a non-null object writes P_PMarzyN as 1.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PMarzy")]
        public FakturaFaAdnotacjePMarzy PMarzy { get; set; }
    }

    /// <summary>
    /// Its one field has a single possible value, so creating this object is what marks the case;
    /// there is no way to write anything else.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjeZwolnienie", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacjeZwolnienie {

        [System.Xml.Serialization.XmlElementAttribute("P_19N")]
        [System.ComponentModel.DescriptionAttribute("Brak dostawy towarów lub świadczenia usług zwolnionych od podatku")]
        public TWybor1 P_19N { get; set; }
    }

    /// <summary>
    /// Single-value marker like FakturaFaAdnotacjeZwolnienie.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjeNoweSrodkiTransportu", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacjeNoweSrodkiTransportu {

        [System.Xml.Serialization.XmlElementAttribute("P_22N")]
        [System.ComponentModel.DescriptionAttribute("Brak wewnątrzwspólnotowej dostawy nowych środków transportu")]
        public TWybor1 P_22N { get; set; }
    }

    /// <summary>
    /// Single-value marker like FakturaFaAdnotacjeZwolnienie.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjePMarzy", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacjePMarzy {

        [System.Xml.Serialization.XmlElementAttribute("P_PMarzyN")]
        [System.ComponentModel.DescriptionAttribute("Brak procedury marży")]
        public TWybor1 P_PMarzyN { get; set; }
    }

    /// <summary>
    /// One invoice line. NrWierszaFa is always written, P_7 and P_8A appear when non-null, and each
    /// other field appears only when its nullable wrapper holds a value. No field here is computed
    /// from another.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaFaWiersz", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaFaWiersz {

        /// <summary>
        /// A value type with no Specified flag, so it is written even when left at 0; numbering
        /// lines is up to whoever fills the collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NrWierszaFa")]
        [System.ComponentModel.DescriptionAttribute("Kolejny numer wiersza faktury")]
        public ulong NrWierszaFa { get; set; }

        /// <summary>
        /// MaxLength 512 is not enforced by XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_7")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.ComponentModel.DescriptionAttribute("Nazwa (rodzaj) towaru lub usługi")]
        public string P_7 { get; set; }

        /// <summary>
        /// Unit text; null leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_8A")]
        [System.ComponentModel.DescriptionAttribute("Miara dostarczonych towarów lub zakres wykonanych usług")]
        public string P_8A { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("P_8B")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_8BValue { get; set; }

        /// <summary>
        /// Presence flag for P_8B, kept in step by the P_8B wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_8BValueSpecified { get; set; }

        /// <summary>
        ///Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_8B {
            // Returns null unless the flag is set, so a value that was never assigned reads as
            // absent rather than 0.
            get { return this.P_8BValueSpecified ? this.P_8BValue : default(System.Nullable<decimal>); }
            // GetValueOrDefault turns null into 0 in P_8BValue, while HasValue clears the flag;
            // assigning 0 writes the element with 0.
            set { this.P_8BValue = value.GetValueOrDefault(); this.P_8BValueSpecified = value.HasValue; }
        }

        [System.Xml.Serialization.XmlElementAttribute("P_9A")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_9AValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_9AValueSpecified { get; set; }

        /// <summary>
        ///Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto)
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_9A {
            // Net unit price. P_11 is not multiplied out from this and P_8B, so a line with P_8B 2
            // and P_9A 50 still needs P_11 set to 100 by the caller.
            get { return this.P_9AValueSpecified ? this.P_9AValue : default(System.Nullable<decimal>); }
            set { this.P_9AValue = value.GetValueOrDefault(); this.P_9AValueSpecified = value.HasValue; }
        }

        [System.Xml.Serialization.XmlElementAttribute("P_9B")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_9BValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_9BValueSpecified { get; set; }

        /// <summary>
        ///Cena wraz z kwotą podatku (cena jednostkowa brutto)
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_9B {
            // Gross unit price, independent of P_9A and P_12 here; both prices can be written on
            // one line.
            get { return this.P_9BValueSpecified ? this.P_9BValue : default(System.Nullable<decimal>); }
            set { this.P_9BValue = value.GetValueOrDefault(); this.P_9BValueSpecified = value.HasValue; }
        }

        [System.Xml.Serialization.XmlElementAttribute("P_11")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_11Value { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_11ValueSpecified { get; set; }

        /// <summary>
        ///Wartość dostarczonych towarów lub wykonanych usług, bez kwoty podatku (wartość sprzedaży netto)
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_11 {
            // The net line value reads back as null when the element was absent from a read
            // document.
            get { return this.P_11ValueSpecified ? this.P_11Value : default(System.Nullable<decimal>); }
            set { this.P_11Value = value.GetValueOrDefault(); this.P_11ValueSpecified = value.HasValue; }
        }

        [System.Xml.Serialization.XmlElementAttribute("P_11Vat")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public decimal P_11VatValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_11VatValueSpecified { get; set; }

        /// <summary>
        ///Kwota podatku w pozycji
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<decimal> P_11Vat {
            // Tax amount per line; null omits it.
            get { return this.P_11VatValueSpecified ? this.P_11VatValue : default(System.Nullable<decimal>); }
            set { this.P_11VatValue = value.GetValueOrDefault(); this.P_11VatValueSpecified = value.HasValue; }
        }

        /// <summary>
        /// Raw rate value; it is only meaningful while P_12ValueSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_12")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public TStawkaPodatku P_12Value { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool P_12ValueSpecified { get; set; }

        /// <summary>
        ///Stawka podatku
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<TStawkaPodatku> P_12 {
            // Same pattern for the rate: null hides P_12 entirely instead of writing the rate
            // type's default value.
            get { return this.P_12ValueSpecified ? this.P_12Value : default(System.Nullable<TStawkaPodatku>); }
            set { this.P_12Value = value.GetValueOrDefault(); this.P_12ValueSpecified = value.HasValue; }
        }
    }

    /// <summary>
    /// Has no members, so any instance would serialize as an empty element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaZamowienieZamowienieWiersz", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaZamowienieZamowienieWiersz {
    }

    /// <summary>
    /// Payment: an optional due-date block, then the payment form, which is always written and
    /// defaults to 6.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPlatnosc", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaPlatnosc {

        [System.Xml.Serialization.XmlElementAttribute("TerminPlatnosci")]
        public FakturaFaPlatnoscTerminPlatnosci TerminPlatnosci { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FormaPlatnosci")]
        [System.ComponentModel.DescriptionAttribute("Forma płatności")]
        public TFormaPlatnosci FormaPlatnosci { get; set; }
    }

    /// <summary>
    /// DataType date writes only the day part, so any time of day in Termin is lost.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPlatnoscTerminPlatnosci", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaPlatnoscTerminPlatnosci {

        [System.Xml.Serialization.XmlElementAttribute("Termin", DataType="date")]
        [System.ComponentModel.DescriptionAttribute("Termin płatności")]
        public System.DateTime Termin { get; set; }
    }
}

namespace LanneNia.IO.FA_3.DefinicjeTypy {

    /// <summary>
    /// Single checkbox type: only 1 exists, so a field of this type can only mark presence and
    /// never write a no.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Pojedyncze pole wyboru")]
    [System.Xml.Serialization.XmlTypeAttribute("TWybor1", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TWybor1 {

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    /// <summary>
    /// Two-way choice whose first member Item1 writes 1 and is also default(TWybor1_2), which is
    /// why fields of this type read yes until set.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Podwójne pole wyboru: 1 - tak, 2 - nie")]
    [System.Xml.Serialization.XmlTypeAttribute("TWybor1_2", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TWybor1_2 {

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
}
