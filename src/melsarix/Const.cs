using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanneNia.IO;

namespace lanneNia.melsarix;

public static class Const {
    /// <summary>
    /// Ikona w zasobniku systemowym aplikacji, służy do wyświetlania powiadomień, żeby user wiedział co się dzieje.
    /// </summary>
    public static NotifyIcon trayIcon;

    /// <summary>
    /// Plik logu, zawiera w nazwie aktualną datę.
    /// </summary>
    public static readonly string plikLog;

    /// <summary>
    /// Folder z plikiem programu.
    /// </summary>
    public static readonly string exeDir;

    /// <summary>
    /// Rejestr Windows sprawujący pieczę nad ustawieniami profilu.
    /// </summary>
    public const string profilRegPath = @"Software\MELSARIX\KSEF\Profil";

    /// <summary>
    /// Rejestr Windows sprawujący pieczę nad ustawieniami programu.
    /// </summary>
    public const string programRegPath = @"Software\MELSARIX\lanneNia";

    /// <summary>
    /// Zawiera nazwę aplikacji wraz z wersją.
    /// </summary>
    public static readonly string appNazwa;

    public static MF mf { get; }

    /// <summary>
    /// Runs once, on first use of Const. The log file name takes the date at that moment, so a
    /// process running past midnight keeps writing to the starting day's file.
    /// </summary>
    static Const() {
        mf = new();
        appNazwa = $"lanneNia {wersja}";

        exeDir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) ?? "";
        var s = $"{exeDir}\\logi";
        if (!System.IO.Directory.Exists(s)) System.IO.Directory.CreateDirectory(s);
        plikLog = $"{s}\\lanneNia {DateTime.Now:yyyy-MM-dd}.log";
    }


    /// <summary>
    /// Zapisuje wiersz do logu z datą i wersją.
    /// </summary>
    public static void Loguj(params string[] tresc) {
        // tresc is an array, so this binds to the space-joining Slowa overload and then to
        // Loguj(string). Null and empty items are dropped.
        Loguj(Slowa(tresc));
    }

    /// <summary>
    /// Zapisuje wiersz do logu z datą i wersją.
    /// </summary>
    public static void Loguj(string tresc) {
        // CR and LF become spaces so every entry stays on one log line. Fields are tab-separated,
        // e.g. "yyyy-MM-dd HH:mm:ss<TAB>1590<TAB>text".
        tresc = tresc.Replace("\r", SPACJA).Replace("\n", SPACJA);
        // The file is opened, appended and closed on each call, so nothing is buffered between
        // entries.
        System.IO.File.AppendAllText(plikLog, Slowa(TSeparator.TAB, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), wersja.ToString(), tresc) + RN);
    }

    /// <summary>
    /// Zapisuje wiersz do logu z datą i wersją i wywala błąd.
    /// </summary>
    public static void Err(string tresc) {
        // The message is logged before throwing, so it is kept even if the exception is caught.
        // Err never returns normally, and callers rely on code after it not running.
        Loguj(tresc);
        throw new Exception(tresc);
    }

    /// <summary>
    /// Zapisuje wiersz do logu z datą i wersją i wywala błąd.
    /// </summary>
    public static void Err(params string[] tresc) {
        Loguj(Slowa(tresc));
        throw new Exception(Slowa(tresc));
    }

    /// <summary>
    /// Wyświetla informację jako balonik w zasobniku systemowym.
    /// </summary>
    public static void TrayInfo(params string[] tresc) {
        // A call with a single string binds to TrayInfo(string, ToolTipIcon) instead, because the
        // non-expanded form wins. Both show the Info icon.
        TrayInfo(Slowa(TSeparator.RN, tresc), ToolTipIcon.Info);
    }
    /// <summary>
    /// Wyświetla informację jako balonik w zasobniku systemowym i utrwala w logu.
    /// </summary>
    public static void TrayError(params string[] tresc) {
        // The log gets tab-joined text and the balloon gets one item per line.
        Loguj(Slowa(TSeparator.TAB, tresc));
        TrayInfo(Slowa(TSeparator.RN, tresc), ToolTipIcon.Error);
    }

    /// <summary>
    /// Wyświetla informację jako balonik w zasobniku systemowym.
    /// </summary>
    public static void TrayWarning(params string[] tresc) {
        TrayInfo(Slowa(TSeparator.RN, tresc), ToolTipIcon.Warning);
    }

    /// <summary>
    /// Wyświetla informację jako balonik w zasobniku systemowym.
    /// </summary>
    public static void TrayInfo(
            string tresc,
       ToolTipIcon icon = ToolTipIcon.Info) {
        // Before trayIcon is set, balloons are skipped silently. TrayError still writes its log
        // line.
        if (trayIcon == null) return;
        trayIcon.BalloonTipTitle = appNazwa;
        trayIcon.BalloonTipText = tresc;
        trayIcon.BalloonTipIcon = icon;
        trayIcon.ShowBalloonTip(500, appNazwa, tresc, icon);
    }

    /// <summary>
    /// Zapisuje wiersz do logu z datą i wyświetla pojedynczy komunikat.
    /// </summary>
    public static void ShowLog(string tresc) {
        Loguj(tresc);
        MessageBox.Show(tresc, appNazwa, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Zapisuje wiersz do logu z datą i wyświetla pojedynczy komunikat.
    /// </summary>
    public static void ShowLog(params string[] tresc) {
        // The log line is tab-joined, while the dialog shows one item per line.
        Loguj(Slowa(TSeparator.TAB, tresc));
        MessageBox.Show(Slowa(TSeparator.RN, tresc), appNazwa, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// This value appears in appNazwa and on every log line.
    /// </summary>
    public const int wersja = 1590;
    public static readonly Color zolty_365 = Color.FromArgb(255, 214, 74);       // #FFD64A
    public static readonly Color zielony_ciemny_365 = Color.FromArgb(76, 93, 0);      // #4C5D00
    public static readonly Color zielony_jasny_365 = Color.FromArgb(185, 208, 91);    // #B9D05B
    public static readonly Color zielony_jasniejszy_365 = Color.FromArgb(224, 234, 181);   // #E0EAB5
    public static readonly Color zielony_najjasniej_365 = Color.FromArgb(239, 240, 227);   // #EFF0E3
    public static readonly Color czerwony_365 = Color.FromArgb(203, 63, 26);     // #CB3F1A
    public static readonly Color niebieski_365 = Color.FromArgb(32, 114, 174);    // #2072AE
    public static readonly Color niebieski_jasny_365 = Color.FromArgb(197, 230, 254);  // #C5E6FE
    public static readonly Color rozowy_KSEF = Color.FromArgb(255, 168, 187);    // #FFA8BB
    public static readonly Color rozowy_jasny_KSEF = Color.FromArgb(255, 217, 224);
    public static readonly Color szary_365 = Color.FromArgb(242, 242, 242);    // #F2F2F2
    public static readonly Color szary_jasny_365 = Color.FromArgb(249, 249, 249);    // #F9F9F9
    public static readonly Color szary_ciemny_365 = Color.FromArgb(119, 119, 119);    // #777777
    public static readonly Color fiolet_365 = Color.FromArgb(113, 70, 132);    // #714684
    public static readonly Color fiolet_jasny_365 = Color.FromArgb(181, 143, 197);    // #B58FC5

    /// <summary>
    /// ENTER, CRLF
    /// </summary>
    public const string RN = "\r\n";
    public const string SPACJA = " ";
    public const string TAB = "\t";
    public const string LADNY_NEXT = " · ";
    public const string SEP = " | ";
    public const string SLASH = "/";
    public const string DWUKROPEK = ":";
    public const string WIEKSZE_NIZ = ">";

    public const string msgPotrzebujeszZalogowania = "Poczekaj na zalogowanie do KSEF i uzyskanie aktualnego dostępu...";
    public const string msgZalogowanyPotrzebujeszDostepu = "Jesteś zalogowany. Poczekaj na uzyskanie aktualnego dostępu...";
    public const string msgPotrzebujeszDostepu = "Potrzebujesz aktualnego dostępu...";

    public const string msgPotrzebujeszDanychSzyfrowania = "Potrzeba danych do szyfrowania faktury. Powinny zostać przygotowane przy otwieraniu sesji.";

    public const string msgWylogowanieNieudane = "Wylogowanie nie powiodło się. Dziwna sprawa.";
    public const string msgZalogowanyTrzebaSieWylogowac = "Jesteś zalogowany. Aby się zalogować, najpierw musisz się wylogować.";
    public const string msgUdaneWylogowanie = "Wylogowałem Cię z tego profilu KSEF.";
    public const string msgUdanePrzedluzenie = "Przedłużyłem dostęp do KSEF.";
    public const string msgPrzedluzenieNieudane = "Przedłużenie dostępu nie powiodło się. Prawdopodobnie trzeba się wylogować i zalogować na nowo.";
    public const string msgZaWczesnieNaPrzedluzenie = "Jeszcze za wcześnie na przedłużenie dostępu.";
    public const string msgZaPoznoNaPrzedluzenie = "Już nie możesz przedłużyć dostępu. Trzeba się na nowo zalogować.";

    public const string msgBrakAdaptera = "Nie mam w pełni uruchomionego adaptera KSEF. To błąd techniczny, zgłoś go.";
    public const string msgBrakProfilu = "Nie wybrano profilu. Musisz wybrać profil, z którym chcesz się połączyć. Może trzeba utworzyć nowy profil.";
    public const string msgBladPolaczenia = "Nie udało się połączyć z KSEF. Sprawdź swoje dane i połączenie z internetem.";

    public const string msgBrakPelnegoPolaczenia = "Musisz być zalogowany i mieć aktywny dostęp do KSEF.";
    public const string msgDostalesBana = "Otrzymałeś ban na KSEF. Zapewne przekroczyłeś limity. Nie możesz wykonywać żadnych czynności. Zrób przerwę.";
    public const string msgPobralemLimity = "Pobrałem informację o limitach KSEF. Dostosuj sposób pracy. Przekroczenie limitów skutkuje blokadą dostępu.";
    public const string msgProblemOdczytuPlikow = "Nie udało się pobrać listy plików faktur XML";

    public const string msgPotrzebujeszSesji = "Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur.";
    public const string msgJestAktywnaSesja = "Jest teraz otwarta sesja. Trzeba ją zamknąć. Sesje porzucone zamykane są po 12 godzinach.";
    public const string msgOtwarcieSesjiNieudane = "Nie udało się otworzyć interaktywnej sesji wysyłki faktur do KSEF.";
    public const string msgZamkniecieSesjiNieudane = "Nie udało się zamknąć sesji interaktywnej w KSEF.";

    public const string msgBrakujeTokena = "Nie mam tokena do profilu. Być może PIN jest nieprawidłowy.";
    public const string msgNieznanyBladMozeToken = "Nieznany błąd KSEF. Być może token nie uprawnia do żądanej operacji.";
    public const string msgZapisanieTokenuNieudane = "Nie udało się zapisać tokenu w tym profilu. Tyle wiem.";
    public const string msgWczytanieFakturyNieudane = "Nie udało się odczytać faktury KSEF z pliku XML.";
    public const string msgTakaFakturaJuzIstnieje = "Taka faktura już istnieje. Nie mogę je zaakceptować.";

    public const string msgWysylanieNiemozliwe = "Aktualny status profilu nie umożliwia wysyłki faktur.";
    public const string msgBrakFakturyDoWyslania = "Nie mam faktury do wysłania. Wyświetl ją na ekranie i spróbuj ponownie.";
    public const string msgZapisanieXmlFakturyNieudane = "Nie udało się przygotować XML dla tej faktury. Być może faktura nie jest kompletna.";
    public const string msgWyslanieFakturyNieudane = "Nie udało się wysłać faktury do KSEF.";
    public const string msgUdaneWyslanieFaktury = "Faktura została wysłana. O tym, czy została przyjęta, dowiesz się ze statusu sesji.";
    public const string msgZapisanieJsonNieudane = "Nie udało się zapisać pliku JSON na dysku.";
    public const string msgFakturaZostalaZapisanaCzekaNaWysylke = "Wygląda na to, że faktura została zapisana i czeka na wysyłkę.";

    /// <summary>
    /// Zadaje pytanie i zwraca odpowiedź boolowską.
    /// </summary>
    public static bool ShowYesNo(string pytanie, bool defNo = false) {
        // With defNo, Button2 ("No") is the default, so pressing Enter answers no.
        return MessageBox.Show(pytanie, appNazwa + " - pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
               defNo ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1) == DialogResult.Yes;
    }

    /// <summary>
    /// Skleja niepuste teksty do komunikatu, każdy w osobnej linii.
    /// </summary>
    public static string Linie(params string[] lines)
        => string.Join(RN, lines.Where(s => !string.IsNullOrEmpty(s)));

    /// <summary>
    /// Unknown separators fall back to a single space. Null or empty items are skipped, so
    /// separators never double.
    /// </summary>
    public static string Slowa(TSeparator sep = TSeparator.SPACJA, params string[] lines)
    => string.Join(sep switch { TSeparator.TAB => TAB, TSeparator.RN => RN, TSeparator.LADNY_NEXT => LADNY_NEXT, TSeparator.SEP => SEP, _ => SPACJA }, lines.Where(s => !string.IsNullOrEmpty(s)));

    public static string Slowa(params string[] lines)
        => string.Join(SPACJA, lines.Where(s => !string.IsNullOrEmpty(s)));

    /// <summary>
    /// Zwraca liczbę z właściwą formą odmiany wyrazu.
    /// </summary>
    public static string Odmiana(int ile, string jeden, string kilka, string wiele = "") {
        // Zero yields an empty string, not "0 ...".
        if (ile == 0) return "";
        if (ile == 1) return $"{ile} {jeden}";

        // Polish-style plural forms. For example, 2, 3, 4, 22 and 104 use kilka, while 5, 12, 14,
        // 20, 21 and 111 use wiele (or kilka when wiele is empty). Negative counts land in the
        // wiele branch because their remainders are negative.
        var u = ile % 10;
        var d = ile % 100;
        if ((d >= 10 && d <= 20) || (u != 2 && u != 3 && u != 4)) {
            return wiele == "" ? $"{ile} {kilka}" : $"{ile} {wiele}";
        }

        return $"{ile} {kilka}";
    }

}
