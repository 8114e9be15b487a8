#pragma warning disable CS0619 // Typ lub składowa jest przestarzała

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNia.IO.FA_3
{
    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute("TNaglowekWariantFormularza", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType = true)]
    public enum TNaglowekWariantFormularza
    {

        [XmlEnumAttribute("3")]
        Item3,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Typy rachunków własnych")]
    [XmlTypeAttribute("TRachunekWlasnyBanku", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TRachunekWlasnyBanku
    {

        [DescriptionAttribute("Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej służący do dokonywania rozliczeń z tytułu nabywanych przez ten bank lub tę kasę wierzytelności pieniężnych")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej wykorzystywany przez ten bank lub tę kasę do pobrania należności od nabywcy towarów lub usług za dostawę towarów lub świadczenie usług, potwierdzone fakturą, i przekazania jej w całości albo części dostawcy towarów lub usługodawcy")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej prowadzony przez ten bank lub tę kasę w ramach gospodarki własnej, niebędący rachunkiem rozliczeniowym")]
        [XmlEnumAttribute("3")]
        Item3,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Rodzaj faktury")]
    [XmlTypeAttribute("TRodzajFaktury", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TRodzajFaktury
    {

        [DescriptionAttribute("Faktura podstawowa")]
        VAT,

        [DescriptionAttribute("Faktura korygująca")]
        KOR,

        [DescriptionAttribute("Faktura dokumentująca otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz faktura wystawiona w związku z art. 106f ust. 4 ustawy (faktura zaliczkowa)")]
        ZAL,

        [DescriptionAttribute("Faktura wystawiona w związku z art. 106f ust. 3 ustawy")]
        ROZ,

        [DescriptionAttribute("Faktura, o której mowa w art. 106e ust. 5 pkt 3 ustawy")]
        UPR,

        [DescriptionAttribute("Faktura korygująca fakturę dokumentującą otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz fakturę wystawioną w związku z art. 106f ust. 4 ustawy (faktura korygująca fakturę zaliczkową)")]
        KOR_ZAL,

        [DescriptionAttribute("Faktura korygująca fakturę wystawioną w związku z art. 106f ust. 3 ustawy")]
        KOR_ROZ,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Rodzaj transportu")]
    [XmlTypeAttribute("TRodzajTransportu", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TRodzajTransportu
    {

        [DescriptionAttribute("Transport morski")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Transport kolejowy")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Transport drogowy")]
        [XmlEnumAttribute("3")]
        Item3,

        [DescriptionAttribute("Transport lotniczy")]
        [XmlEnumAttribute("4")]
        Item4,

        [DescriptionAttribute("Przesyłka pocztowa")]
        [XmlEnumAttribute("5")]
        Item5,

        [DescriptionAttribute("Stałe instalacje przesyłowe")]
        [XmlEnumAttribute("7")]
        Item7,

        [DescriptionAttribute("Żegluga śródlądowa")]
        [XmlEnumAttribute("8")]
        Item8,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Rola podmiotu trzeciego")]
    [XmlTypeAttribute("TRolaPodmiotu3", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TRolaPodmiotu3
    {

        [DescriptionAttribute("Faktor - w przypadku gdy na fakturze występują dane faktora")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Odbiorca - w przypadku gdy na fakturze występują dane jednostek wewnętrznych, oddziałów, wyodrębnionych w ramach nabywcy, które same nie stanowią nabywcy w rozumieniu ustawy")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Podmiot pierwotny - w przypadku gdy na fakturze występują dane podmiotu będącego w stosunku do podatnika podmiotem przejętym lub przekształconym, który dokonywał dostawy lub świadczył usługę. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 pkt 3 ustawy, gdy dane te wykazywane są w części Podmiot1K")]
        [XmlEnumAttribute("3")]
        Item3,

        [DescriptionAttribute("Dodatkowy nabywca - w przypadku gdy na fakturze występują dane kolejnych (innych niż wymieniony w części Podmiot2) nabywców")]
        [XmlEnumAttribute("4")]
        Item4,

        [DescriptionAttribute("Wystawca faktury - w przypadku gdy na fakturze występują dane podmiotu wystawiającego fakturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabywca")]
        [XmlEnumAttribute("5")]
        Item5,

        [DescriptionAttribute("Dokonujący płatności - w przypadku gdy na fakturze występują dane podmiotu regulującego zobowiązanie w miejsce nabywcy")]
        [XmlEnumAttribute("6")]
        Item6,

        [DescriptionAttribute("Jednostka samorządu terytorialnego - wystawca")]
        [XmlEnumAttribute("7")]
        Item7,

        [DescriptionAttribute("Jednostka samorządu terytorialnego - odbiorca")]
        [XmlEnumAttribute("8")]
        Item8,

        [DescriptionAttribute("Członek grupy VAT - wystawca")]
        [XmlEnumAttribute("9")]
        Item9,

        [DescriptionAttribute("Członek grupy VAT - odbiorca")]
        [XmlEnumAttribute("10")]
        Item10,

        [DescriptionAttribute("Pracownik")]
        [XmlEnumAttribute("11")]
        Item11,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Rola podmiotu upoważnionego")]
    [XmlTypeAttribute("TRolaPodmiotuUpowaznionego", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TRolaPodmiotuUpowaznionego
    {

        [DescriptionAttribute("Organ egzekucyjny - w przypadku, o którym mowa w art. 106c pkt 1 ustawy")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Komornik sądowy - w przypadku, o którym mowa w art. 106c pkt 2 ustawy")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Przedstawiciel podatkowy - w przypadku gdy na fakturze występują dane przedstawiciela podatkowego, o którym mowa w art. 18a - 18d ustawy")]
        [XmlEnumAttribute("3")]
        Item3,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Status podatnika")]
    [XmlTypeAttribute("TStatusInfoPodatnika", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TStatusInfoPodatnika
    {

        [DescriptionAttribute("Podatnik znajdujący się w stanie likwidacji")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Podatnik, który jest w trakcie postępowania restrukturyzacyjnego")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Podatnik znajdujący się w stanie upadłości")]
        [XmlEnumAttribute("3")]
        Item3,

        [DescriptionAttribute("Przedsiębiorstwo w spadku")]
        [XmlEnumAttribute("4")]
        Item4,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Stawka podatku")]
    [XmlTypeAttribute("TStawkaPodatku", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TStawkaPodatku
    {

        [XmlEnumAttribute("23")]
        Item23,

        [XmlEnumAttribute("22")]
        Item22,

        [XmlEnumAttribute("8")]
        Item8,

        [XmlEnumAttribute("7")]
        Item7,

        [XmlEnumAttribute("5")]
        Item5,

        [XmlEnumAttribute("4")]
        Item4,

        [XmlEnumAttribute("3")]
        Item3,

        [DescriptionAttribute("Stawka 0% w przypadku sprzedaży towarów i świadczenia usług na terytorium kraju (z wyłączeniem WDT i eksportu)")]
        [XmlEnumAttribute("0 KR")]
        Item0_KR,

        [DescriptionAttribute("Stawka 0% w przypadku wewnątrzwspólnotowej dostawy towarów (WDT)")]
        [XmlEnumAttribute("0 WDT")]
        Item0_WDT,

        [DescriptionAttribute("Stawka 0% w przypadku eksportu towarów")]
        [XmlEnumAttribute("0 EX")]
        Item0_EX,

        [DescriptionAttribute("zwolnione od podatku")]
        zw,

        [DescriptionAttribute("odwrotne obciążenie")]
        oo,

        [DescriptionAttribute("niepodlegające opodatkowaniu- dostawy towarów oraz świadczenia usług poza terytorium kraju, z wyłączeniem transakcji, o których mowa w art. 100 ust. 1 pkt 4 ustawy oraz OSS")]
        [XmlEnumAttribute("np I")]
        np_I,

        [DescriptionAttribute("niepodlegajace opodatkowaniu na terytorium kraju, świadczenie usług o których mowa w art. 100 ust. 1 pkt 4 ustawy")]
        [XmlEnumAttribute("np II")]
        np_II,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Typ skutku korekty w ewidencji dla podatku od towarów i usług")]
    [XmlTypeAttribute("TTypKorekty", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TTypKorekty
    {

        [DescriptionAttribute("Korekta skutkująca w dacie ujęcia faktury pierwotnej")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Korekta skutkująca w dacie wystawienia faktury korygującej")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Korekta skutkująca w dacie innej, w tym gdy dla różnych pozycji faktury korygującej daty te są różne")]
        [XmlEnumAttribute("3")]
        Item3,
    }
    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Oznaczenia dotyczące procedur dla faktur")]
    [XmlTypeAttribute("TOznaczenieProcedury", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TOznaczenieProcedury
    {

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2a rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        WSTO_EE,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2b rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        IED,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 5 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        TT_D,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 8 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        I_42,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 9 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        I_63,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 10 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_SPV,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 11 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_SPV_DOSTAWA,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 12 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_MPV_PROWIZJA,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Oznaczenia dotyczące procedur dla zamówień")]
    [XmlTypeAttribute("TOznaczenieProceduryZ", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TOznaczenieProceduryZ
    {

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2a rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        WSTO_EE,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2b rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        IED,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 5 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        TT_D,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 10 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_SPV,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 11 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_SPV_DOSTAWA,

        [DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 12 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_MPV_PROWIZJA,
    }

    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [SerializableAttribute()]
    [DescriptionAttribute("Typy ładunków")]
    [XmlTypeAttribute("TLadunek", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TLadunek
    {

        [DescriptionAttribute("Bańka")]
        [XmlEnumAttribute("1")]
        Item1,

        [DescriptionAttribute("Beczka")]
        [XmlEnumAttribute("2")]
        Item2,

        [DescriptionAttribute("Butla")]
        [XmlEnumAttribute("3")]
        Item3,

        [DescriptionAttribute("Karton")]
        [XmlEnumAttribute("4")]
        Item4,

        [DescriptionAttribute("Kanister")]
        [XmlEnumAttribute("5")]
        Item5,

        [DescriptionAttribute("Klatka")]
        [XmlEnumAttribute("6")]
        Item6,

        [DescriptionAttribute("Kontener")]
        [XmlEnumAttribute("7")]
        Item7,

        [DescriptionAttribute("Kosz/koszyk")]
        [XmlEnumAttribute("8")]
        Item8,

        [DescriptionAttribute("Łubianka")]
        [XmlEnumAttribute("9")]
        Item9,

        [DescriptionAttribute("Opakowanie zbiorcze")]
        [XmlEnumAttribute("10")]
        Item10,

        [DescriptionAttribute("Paczka")]
        [XmlEnumAttribute("11")]
        Item11,

        [DescriptionAttribute("Pakiet")]
        [XmlEnumAttribute("12")]
        Item12,

        [DescriptionAttribute("Paleta")]
        [XmlEnumAttribute("13")]
        Item13,

        [DescriptionAttribute("Pojemnik")]
        [XmlEnumAttribute("14")]
        Item14,

        [DescriptionAttribute("Pojemnik do ładunków masowych stałych")]
        [XmlEnumAttribute("15")]
        Item15,

        [DescriptionAttribute("Pojemnik do ładunków masowych w postaci płynnej")]
        [XmlEnumAttribute("16")]
        Item16,

        [DescriptionAttribute("Pudełko")]
        [XmlEnumAttribute("17")]
        Item17,

        [DescriptionAttribute("Puszka")]
        [XmlEnumAttribute("18")]
        Item18,

        [DescriptionAttribute("Skrzynia")]
        [XmlEnumAttribute("19")]
        Item19,

        [DescriptionAttribute("Worek")]
        [XmlEnumAttribute("20")]
        Item20,
    }
}
